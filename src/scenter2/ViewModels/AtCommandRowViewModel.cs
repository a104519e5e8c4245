/*
 * Wraps one manual entry as a list row whose commands let the user edit, save and send a command
 * line. Edit seeds CustomCommand with the command name and turns on edit mode. SaveToFavorites and
 * RunAsync act only on a non-blank CustomCommand: the first adds it to the product's user-defined
 * commands, and the second sends it through the product's controller.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.ViewModels;

public sealed partial class AtCommandRowViewModel : ObservableObject
{
    private readonly ProductViewModel _product;
    private readonly UserDefinedCommandsFeature _favorites;
    private readonly AtManualFeature _manual;

    public AtCommandDescriptor Model { get; }
    public string Name => Model.Name;
    public string Brief => Model.Brief ?? string.Empty;
    public string Desc => Model.Desc;

    [ObservableProperty] private string? customCommand;
    [ObservableProperty] private bool isEditEnabled;

    public ICommand EditCommand { get; }
    public ICommand ViewCommand { get; }
    public IRelayCommand SaveToFavoritesCommand { get; }
    public IAsyncRelayCommand RunAsyncCommand { get; }

    public AtCommandRowViewModel(ProductViewModel product, AtCommandDescriptor model, AtManualFeature manual)
    {
        _product = product;
        // The favorites feature is looked up once per row, so each rebuild of the browser list
        // repeats this lookup for every row.
        _favorites = product.GetFeature<UserDefinedCommandsFeature>();
        _manual = manual;
        Model = model;

        EditCommand = new RelayCommand(Edit);
        ViewCommand = new RelayCommand(() => IsEditEnabled = false);
        SaveToFavoritesCommand = new RelayCommand(SaveToFavorites);
        RunAsyncCommand = new AsyncRelayCommand(RunAsync);
    }

    private void Edit()
    {
        // Because the text is enqueued on the dispatcher, it is assigned after IsEditEnabled is
        // set on the next line, not before.
        App.DispatcherQueue.TryEnqueue(() => CustomCommand = Name);
        IsEditEnabled = true;
    }

    private void SaveToFavorites()
    {
        if (string.IsNullOrWhiteSpace(CustomCommand)) return;
        // The saved entry takes its name and brief from the manual descriptor, with the edited
        // text as the command itself.
        _favorites.Add(new UserDefinedCommand(Name, CustomCommand, Brief, true));
    }

    private async System.Threading.Tasks.Task RunAsync()
    {
        if (string.IsNullOrWhiteSpace(CustomCommand)) return;
        await _product.Controller.SendCommandAsync(CustomCommand, 5000);
    }
}
