/*
 * Keeps a list of user-defined commands for binding, runs a selected command through the product
 * controller, and asks for the list to be saved whenever it changes. Add, remove, replace and
 * reorder are queued through the dispatcher service. Each collection change calls the attached
 * save callback, or records a pending save if none is attached, and that pending save is made once
 * a callback is attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Threading.Tasks;
using scenter2.Models;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2.Features;

public sealed class UserDefinedCommandsFeature : ProductFeatureBase, IDisposable
{
    private readonly IDispatcherService _dispatcher;
    private Action? _requestSave;
    private bool _pendingSave;
    public ReadOnlyObservableCollection<UserDefinedCommand> Commands { get; }
    private readonly ObservableCollection<UserDefinedCommand> _commands = new();

    public UserDefinedCommandsFeature(ProductViewModel product, IDispatcherService dispatcher)
        : base(product)
    {
        _dispatcher = dispatcher;
        Commands = new ReadOnlyObservableCollection<UserDefinedCommand>(_commands);
        _commands.CollectionChanged += OnCommandsCollectionChanged;
    }

    public Task RunAsync(UserDefinedCommand cmd)
    {
        // Commands with null, empty or whitespace-only text are not sent.
        if (string.IsNullOrWhiteSpace(cmd.Command))
            return Task.CompletedTask;

        // self-timeout if no non-empty line is received within the expected time frame
        return Product.Controller.SendCommandAsync(cmd.Command, 5000);
    }

    public void Add(UserDefinedCommand cmd) => _dispatcher.Enqueue(() => _commands.Add(cmd));
    public void Remove(UserDefinedCommand cmd) => _dispatcher.Enqueue(() => _commands.Remove(cmd));

    /// <summary>
    /// Clearing and then adding each item raises one collection change per step, so each step
    /// requests a save.
    /// </summary>
    public void Replace(IEnumerable<UserDefinedCommand> cmds) =>
        _dispatcher.Enqueue(() =>
        {
            _commands.Clear();
            foreach (var c in cmds) 
                _commands.Add(c);
        });

    /// <summary>
    /// With flushPending set, a change made while no callback was attached triggers a single save
    /// now and clears the pending flag.
    /// </summary>
    public void AttachAutosave(Action requestSave, bool flushPending = true)
    {
        _requestSave = requestSave;
        if (flushPending && _pendingSave)
        {
            _pendingSave = false;
            _requestSave();
        }
    }

    public void DetachAutosave() => _requestSave = null;

    public void Reorder(IList<UserDefinedCommand> targetOrder)
    {
        // With items [A, B, C] and target [C, A, B], C moves from 2 to 0, giving [C, A, B], and no
        // later moves are needed; items not in the list are skipped.
        _dispatcher.Enqueue(() =>
        {
            // Move items to match targetOrder
            for (int i = 0; i < targetOrder.Count; i++)
            {
                var item = targetOrder[i];
                var currentIndex = _commands.IndexOf(item);
                if (currentIndex >= 0 && currentIndex != i)
                {
                    _commands.Move(currentIndex, i);
                }
            }
        });
    }

    public void OnCommandsCollectionChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        // Without a callback the save is only remembered, and AttachAutosave can flush it later.
        if (_requestSave is not null)
        {
            _requestSave();
        }
        else
        {
            _pendingSave = true;
        }
    }

    public override void Dispose()
    {
        _commands.CollectionChanged -= OnCommandsCollectionChanged;
        DetachAutosave();
    }
}
