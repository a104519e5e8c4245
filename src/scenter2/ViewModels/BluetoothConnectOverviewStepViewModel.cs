/*
 * Backs the wizard step that starts the link. Its one command asks the wizard's connections
 * feature to connect to the chosen device, then waits up to eight seconds for the wizard's current
 * connection to report IsConnected before moving to the connected step. Progress appears in the
 * wizard's status display, and failures and timeouts land in ErrorMessage. The command is
 * re-evaluated whenever the wizard's CurrentConnection changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

// Page 2 — before ACL connect.
public sealed partial class BluetoothConnectOverviewStepViewModel
    : ObservableObject, IDisposable
{
    private readonly BluetoothConnectWizardViewModel _wizard;

    [ObservableProperty]
    private string? errorMessage;

    public IAsyncRelayCommand ConnectAclCommand { get; }

    public BluetoothConnectOverviewStepViewModel(BluetoothConnectWizardViewModel wizard)
    {
        _wizard = wizard;

        ConnectAclCommand = new AsyncRelayCommand(DoConnectAclAsync, CanConnect);

        _wizard.PropertyChanged += OnWizardPropertyChanged;
    }

    /// <summary>
    /// The comparison handles null: the command is enabled when there is no current connection or
    /// when it is not connected.
    /// </summary>
    private bool CanConnect()
    {
        return _wizard.CurrentConnection?.IsConnected != true;
    }

    private async Task DoConnectAclAsync()
    {
        ErrorMessage = null;
        // Falls back to the address when the device has no name.
        _wizard.ShowStatus($"Connecting to {_wizard.Device.Name ?? _wizard.Device.Address}…");

        try
        {
            await _wizard.ConnectionsFeature.ConnectAsync(_wizard.Device);

            // The step does not treat ConnectAsync returning as proof of a live link; it only
            // advances once IsConnected is seen true.
            bool ok = await WaitForConnectedAsync(TimeSpan.FromSeconds(8));
            if (!ok)
            {
                ErrorMessage = "Timed out waiting for the device to connect.";
                return;
            }

            _wizard.GotoAclConnectedStep();
        }
        catch (Exception ex)
        {
            ErrorMessage = ex.Message;
        }
        finally
        {
            // Runs on success, timeout and exception alike, so the status display is cleared in
            // each case and the command's enabled state is rechecked.
            _wizard.HideStatus();
            ConnectAclCommand.NotifyCanExecuteChanged();
        }
    }

    private async Task<bool> WaitForConnectedAsync(TimeSpan timeout)
    {
        if (_wizard.CurrentConnection?.IsConnected == true)
            return true;

        // RunContinuationsAsynchronously keeps the awaiting code from resuming inside a
        // PropertyChanged handler. Because the code uses TrySetResult, whichever of connect or
        // timeout fires first decides the result, and later calls are ignored.
        var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        void onWizardChanged(object? s, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BluetoothConnectWizardViewModel.CurrentConnection))
            {
                if (_wizard.CurrentConnection?.IsConnected == true)
                    tcs.TrySetResult(true);
            }
            else if (e.PropertyName == nameof(BluetoothConnectionFeature.IsConnected))
            { 
                if (_wizard.CurrentConnection?.IsConnected == true)
                    tcs.TrySetResult(true);
            }
        }

        _wizard.PropertyChanged += onWizardChanged;

        PropertyChangedEventHandler? connHandler = null;
        // Only the connection present now gets a direct listener; a later replacement is caught
        // through the wizard's CurrentConnection notification above.
        if (_wizard.CurrentConnection != null)
        {
            connHandler = (_, ce) =>
            {
                if (ce.PropertyName == nameof(BluetoothConnectionFeature.IsConnected))
                {
                    if (_wizard.CurrentConnection?.IsConnected == true)
                        tcs.TrySetResult(true);
                }
            };
            _wizard.CurrentConnection.PropertyChanged += connHandler;
        }

        using var cts = new CancellationTokenSource(timeout);
        // When the timeout elapses the task resolves false. For example, if 8 seconds pass with no
        // IsConnected change, the caller gets false and shows the timeout message.
        await using var _ = cts.Token.Register(() => tcs.TrySetResult(false));

        try
        {
            return await tcs.Task;
        }
        finally
        {
            _wizard.PropertyChanged -= onWizardChanged;
            if (connHandler != null && _wizard.CurrentConnection != null)
                _wizard.CurrentConnection.PropertyChanged -= connHandler;
        }
    }

    private void OnWizardPropertyChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(BluetoothConnectWizardViewModel.CurrentConnection))
        {
            ConnectAclCommand.NotifyCanExecuteChanged();
        }
    }

    public void Dispose()
    {
        _wizard.PropertyChanged -= OnWizardPropertyChanged;
    }
}
