/*
 * Implements the widget host against whichever workspace the manager currently has selected,
 * adding and removing standalone widgets in its VisibleWidgets. Adding places the widget on top
 * and subscribes to CloseRequested with a stored handler. Closing therefore runs the same removal
 * path, which unsubscribes, removes the widget and disposes it on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using scenter2.ViewModels;

namespace scenter2.ViewModels;

public sealed class WorkspaceWidgetHost : IWidgetHost
{
    private readonly WorkspaceManagerViewModel _wm;

    public WorkspaceWidgetHost(WorkspaceManagerViewModel wm)
    {
        _wm = wm;
    }

    /// <summary>
    /// Re-read on each use, so SelectedWorkspace must be non-null. A selection change between an
    /// add and a remove targets a different collection.
    /// </summary>
    private System.Collections.ObjectModel.ObservableCollection<WidgetBaseViewModel>
        Visible => _wm.SelectedWorkspace!.VisibleWidgets;

    public int NextZ()
        => Visible.Count == 0 ? 0 : Visible.Max(w => w.ZIndex) + 1;

    public void AddStandaloneWidget(WidgetBaseViewModel vm)
    {
        vm.ZIndex = NextZ();
        // 关闭时自动移除
        EventHandler h = (_, _) => RemoveStandaloneWidget(vm);
        vm.CloseRequested += h;
        _closeHandlers[vm] = h;
        Visible.Add(vm);
    }

    public void RemoveStandaloneWidget(WidgetBaseViewModel vm)
    {
        if (_closeHandlers.Remove(vm, out var handler))
            vm.CloseRequested -= handler;
        if (Visible.Contains(vm))
            Visible.Remove(vm);
        // e.g. the Debug Log widget releases its port; off the UI thread, as it waits for its read loop
        if (vm is IDisposable disposable)
            Task.Run(disposable.Dispose);
    }

    private readonly Dictionary<WidgetBaseViewModel, EventHandler> _closeHandlers = new();
}
