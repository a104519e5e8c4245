/*
 * Drives one XAML Frame for the whole app. Initialize supplies the frame and its UI dispatcher
 * queue; after that, navigation requests arrive as messenger messages or direct calls and run on
 * the UI thread. Until Initialize runs, message-driven navigation and back requests are ignored.
 * CanGoBackChanged is raised after every Navigated event and after a reset, so listeners can track
 * back-button state.
 */
using System;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using scenter2.Messages;

namespace scenter2.Services;

public sealed class NavigationService
{
    private readonly IMessenger _messenger;

    private Frame? _frame;
    private DispatcherQueue? _dq;

    public NavigationService(IMessenger messenger)
    {
        _messenger = messenger;

        // The handler copies the target type and parameter before it may queue the work, and
        // navigates inline when it is already on the UI thread.
        _messenger.Register<NavigationMessage>(this, (_, m) =>
        {
        if (_frame == null) return;

        var req = m.Value;
        var pageType = req.TargetPageType;
        var parameter = req.Parameter;

        if (_dq?.HasThreadAccess == true)
            _frame.Navigate(pageType, parameter);
        else
            _dq?.TryEnqueue(() => _frame.Navigate(pageType, parameter));
        });


        _messenger.Register<NavigationBackMessage>(this, (_, __) => GoBack());
    }

    public bool CanGoBack => _frame?.CanGoBack == true;
    public event EventHandler<bool>? CanGoBackChanged;

    public void GoBack()
    {
        if (_frame is null) return;
        Dispatch(() => { if (_frame.CanGoBack) _frame.GoBack(); });
    }

    public void Initialize(Frame frame)
    {
        _frame = frame;
        _dq = frame.DispatcherQueue;          // ← capture UI thread dispatcher

        _frame.Navigated += (_, __) => CanGoBackChanged?.Invoke(this, CanGoBack);
    }

    /// <summary>
    /// Calls the frame on the caller's thread with no dispatch, and returns false when no frame is
    /// set or the frame reports failure.
    /// </summary>
    public bool Navigate(Type pageType, object? parameter = null)
        => _frame?.Navigate(pageType, parameter) == true;

    public void NavigateAndReset(Type pageType, object? parameter = null)
    {
        if (_frame is null) return;
        Dispatch(() => {
            _frame.Navigate(pageType, parameter);
            // Clearing BackStack after the Navigate leaves only the new page, so CanGoBack becomes
            // false and is announced again.
            _frame.BackStack.Clear();
            CanGoBackChanged?.Invoke(this, CanGoBack);
        });
    }

    private void Dispatch(Action action)
    {
        // If no queue has been captured yet, the action is dropped.
        if (_dq?.HasThreadAccess == true) action();
        else _dq?.TryEnqueue(() => action());
    }
}
