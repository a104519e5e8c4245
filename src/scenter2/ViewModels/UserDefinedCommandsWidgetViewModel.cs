/*
 * Presents a product's user-defined commands as an observable list of item view models that
 * mirrors the feature's command collection. The constructor copies the feature's commands once,
 * then, if that collection raises change notifications, subscribes and replays each add, remove or
 * move onto Items through the dispatcher. Adding and reordering go to the feature rather than to
 * Items, so the list changes only when the feature reports it. Dispose unhooks the subscription
 * and disposes each item view model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using scenter2.Features;
using scenter2.Models;
using scenter2.Enums;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class UserDefinedCommandsWidgetViewModel : WidgetViewModel, IDisposable
{
    private readonly UserDefinedCommandsFeature _feature;
    private readonly IDispatcherService _dispatcher;

    /// <summary>
    /// Kept only when the feature's collection supports change notifications, so Dispose can remove
    /// the same handler; it stays null otherwise.
    /// </summary>
    private System.Collections.Specialized.INotifyCollectionChanged? _ncc;

    public override WidgetKind Kind => WidgetKind.UserCommands;
    /// <summary>
    /// Replaces WidgetViewModel's label format and reads Product directly, which the base
    /// constructor guarantees is non-null.
    /// </summary>
    public override string WidgetLabel => "User Commands - " + Product.LabeledName;


    public ObservableCollection<UserDefinedCommandItemViewModel> Items { get; } = new();


    public IAsyncRelayCommand RunAllAsyncCommand { get; }

    public IRelayCommand AddCommand { get; }
    public IRelayCommand EnableAddCommand { get; }
    public IRelayCommand DisableAddCommand { get; }

    /// <summary>
    /// Set true by EnableAddCommand and false by DisableAddCommand.
    /// </summary>
    [ObservableProperty]
    private bool isEditMode;

    // input fields for new command
    [ObservableProperty] private string name = "";
    [ObservableProperty] private string command = "";
    [ObservableProperty] private string description = "";
    public UserDefinedCommandsWidgetViewModel(ProductViewModel product,
        UserDefinedCommandsFeature feature,
        IDispatcherService dispatcher) : base(product)
    {
        _feature = feature;
        _dispatcher = dispatcher;

        // initial snapshot
        foreach (var m in _feature.Commands)
            Items.Add(new UserDefinedCommandItemViewModel(_feature, m));

        // live updates from feature (adds/removes/reorders by feature)
        if (_feature.Commands is System.Collections.Specialized.INotifyCollectionChanged ncc)
        {
            _ncc = ncc;
            _ncc.CollectionChanged += OnFeatureCommandsChanged;
        }

        RunAllAsyncCommand = new AsyncRelayCommand(RunAllAsync);
        AddCommand = new RelayCommand(Add);
        EnableAddCommand = new RelayCommand(() => { IsEditMode = true; });

        DisableAddCommand = new RelayCommand(() => { IsEditMode = false; });

        // Default frame position and size, applied after the base constructor has set Product.
        X = 100;
        Y = 100;
        Width = 600;
        Height = 400;
    }

    public async Task RunAllAsync()
    {
        // Commands run one at a time, each awaited before the next starts.
        foreach (var c in _feature.Commands)
        {
            await _feature.RunAsync(c);
            await Task.Yield(); // let the UI breathe between commands
        }
    }

    public void Add()
    {
        // A null or empty Command is ignored, while Name and Description may be empty. Items is
        // not touched here; the row appears when the feature raises its Add notification, and the
        // input fields keep their text.
        if (string.IsNullOrEmpty(Command)) return;
        var item = new UserDefinedCommand(Name, Command, Description, true);
        _feature.Add(item);
    }
    public void ApplyReorder(IList<UserDefinedCommandItemViewModel> newOrder)
    {
        // The view models are mapped back to their models in the new order and handed to the
        // feature; Items itself is not rearranged here.
        var list = newOrder.Select(vm => vm.Model).ToList();
        _feature.Reorder(list);
    }
    // --- keep UI in sync with feature (in case reorder/edit came from elsewhere) ---
    private void OnFeatureCommandsChanged(object? s, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // The event args are captured and applied later through the dispatcher, so Items is
        // changed from the dispatcher's queue rather than inside the feature's event.
        _dispatcher.Enqueue(() =>
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    {
                        // An index of -1 or past the end appends. For example, with 3 items and
                        // NewStartingIndex 5, new items go in at 3, then 4, keeping their order
                        // through start++.
                        int start = (e.NewStartingIndex >= 0 && e.NewStartingIndex <= Items.Count)
                            ? e.NewStartingIndex
                            : Items.Count;
                        foreach (UserDefinedCommand m in e.NewItems!)
                            Items.Insert(start++, new UserDefinedCommandItemViewModel(_feature, m));
                        break;
                    }

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    {
                        // Rows are matched by model reference, not by index; a model without a row
                        // is skipped, and each matched row is disposed before it leaves the list.
                        foreach (UserDefinedCommand m in e.OldItems!)
                        {
                            var vm = Items.FirstOrDefault(x => x.Model == m);
                            if (vm is not null)
                            {
                                vm.Dispose();
                                Items.Remove(vm);
                            }
                        }
                        break;
                    }

                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    {
                        // A single-item move with both indices known is mirrored directly, so
                        // OldStartingIndex 0 and NewStartingIndex 2 move the first row to third
                        // place. Multi-item moves or unknown indices rebuild instead.
                        if (e.OldItems!.Count == 1 && e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0)
                            Items.Move(e.OldStartingIndex, e.NewStartingIndex);
                        else
                            Rebuild(); // safe fallback
                        break;
                    }

                default:
                    {
                        // Replace, Reset and any other action rebuild from the feature's current
                        // list.
                        Rebuild();
                        break;
                    }
            }
        });
    }

    // Used for Replace/Reset and as fallback—simplest/consistent
    void Rebuild()
    {
        // Every old row is disposed before clearing, then one row is recreated per command in the
        // feature's current order.
        foreach (var vm in Items)
            vm.Dispose();
        Items.Clear();
        foreach (var m in _feature.Commands)
            Items.Add(new UserDefinedCommandItemViewModel(_feature, m));
    }
    public void Dispose()
    {
        // The handler is removed first so the feature's collection stops calling into this view
        // model; the rows are disposed but Items is not cleared.
        if (_ncc is not null) _ncc.CollectionChanged -= OnFeatureCommandsChanged;
        foreach (var vm in Items) vm.Dispose();
    }
}
