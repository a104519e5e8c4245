/*
 * Wraps one user-defined command model for binding. Each property reads and writes the model
 * directly and raises its own change. The model's PropertyChanged is also re-raised, so edits made
 * elsewhere reach the view. Run and Delete hand the model to the shared feature. Dispose detaches
 * from the model, which otherwise keeps a reference to this item.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.ViewModels;

public sealed partial class UserDefinedCommandItemViewModel : ObservableObject, IDisposable
{
    private readonly UserDefinedCommandsFeature _feature;
    public UserDefinedCommand Model { get; }

    public string Name
    {
        get => Model.Name;
        // When the model also raises for this name, the view gets two notifications for one edit:
        // this one plus the one forwarded by OnModelChanged.
        set { Model.Name = value; OnPropertyChanged(); }
    }
    public string Command
    {
        get => Model.Command;
        set { Model.Command = value; OnPropertyChanged(); }
    }
    public string Description
    {
        get => Model.Description;
        set { Model.Description = value; OnPropertyChanged(); }
    }
    public bool IsEnabled
    {
        get => Model.IsEnabled;
        set { Model.IsEnabled = value; OnPropertyChanged(); }
    }

    public IAsyncRelayCommand RunAsyncCommand { get; }
    public IRelayCommand DeleteCommand { get; }

    public UserDefinedCommandItemViewModel(UserDefinedCommandsFeature feature, UserDefinedCommand model)
    {
        _feature = feature;
        Model = model;
        // Both commands act on the model object itself, so the feature matches on this model
        // instance.
        RunAsyncCommand = new AsyncRelayCommand(() => _feature.RunAsync(Model));
        DeleteCommand = new RelayCommand(() => _feature.Remove(Model));

        Model.PropertyChanged += OnModelChanged;
    }

    /// <summary>
    /// Forwards the model's property name unchanged, so it must match this wrapper's property names
    /// for bindings to refresh.
    /// </summary>
    private void OnModelChanged(object? s, System.ComponentModel.PropertyChangedEventArgs e)
        => OnPropertyChanged(e.PropertyName);

    public void Dispose() => Model.PropertyChanged -= OnModelChanged;
}
