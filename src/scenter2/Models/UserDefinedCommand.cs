/*
 * Observable user-defined command with a name, command text, description and enabled flag, built
 * through a single four-argument constructor.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Models;

public partial class UserDefinedCommand : ObservableObject
{
    [ObservableProperty]
    private string name;
    [ObservableProperty]
    private string command;
    [ObservableProperty]
    private string description;
    [ObservableProperty]
    private bool isEnabled = true;

    /// <summary>
    /// Assigns through the generated properties, so the true default of isEnabled is always
    /// replaced by the argument.
    /// </summary>
    public UserDefinedCommand(string name, string command, string description, bool isEnabled)
    {
        this.Name = name;
        this.Command = command;
        this.Description = description;
        this.IsEnabled = isEnabled;
    } 
}
