using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using scenter2.Services;

namespace scenter2.ViewModels
{
    /// <summary>
    /// Represents the view model for managing the state and behavior of a snackbar notification.
    /// </summary>
    /// <remarks>The SnackbarViewModel provides properties to control the visibility, content, and
    /// interaction of a snackbar notification in the user interface. It also exposes a command for handling snackbar
    /// actions. This class relies on data binding for UI updates and is typically used within an MVVM (Model-View-ViewModel)
    /// architecture.</remarks>
    public partial class SnackbarViewModel : ObservableObject
    {
    private readonly INotificationService _notifier;
    private readonly IDispatcherService _dispatcher;

        // Is the snackbar visible?
        [ObservableProperty] private bool isSnackbarOpen;

        // Title displayed in the snackbar
        [ObservableProperty] private string snackbarTitle;

        // Message displayed in the snackbar
        [ObservableProperty] private string snackbarMessage;

        // Optional button text (leave null to show “Close”)
        [ObservableProperty] private string snackbarActionText;

        // Command wired to that button
        [ObservableProperty] private IRelayCommand snackbarActionCommand;

        // How long to stay open
        [ObservableProperty] private TimeSpan snackbarDuration = TimeSpan.FromSeconds(133);

        public SnackbarViewModel(INotificationService notifier, IDispatcherService dispatcher)
        {
            _notifier = notifier;
            _notifier.Published += OnNotice;

            _dispatcher = dispatcher;

            // default: close the snackbar
            SnackbarActionCommand = new RelayCommand(() => IsSnackbarOpen = false);
        }

        /// <summary>
        /// The update is queued on the dispatcher because the bound properties must change on the
        /// UI thread. A severity outside the two groups below leaves the snackbar unchanged.
        /// </summary>
        private void OnNotice(Notice n)
        {
            _dispatcher.Enqueue(() =>
            {
                switch (n.Severity)
                {
                    case NoticeSeverity.Info or NoticeSeverity.Success or NoticeSeverity.Warning:
                        SnackbarTitle = n.Title;
                        SnackbarMessage = n.Message;
                        SnackbarActionText = n.ActionText;
                        // Only an IRelayCommand is used as the action. Any other action object
                        // falls back to a command that just closes the snackbar.
                        SnackbarActionCommand = n.Action as IRelayCommand ?? new RelayCommand(() => IsSnackbarOpen = false);
                        // Info, success and warning notices stay 5 seconds unless the notice sets
                        // its own duration. Errors and criticals get 10 seconds.
                        SnackbarDuration = n.Duration ?? TimeSpan.FromSeconds(5);

                        // Setting false first makes sure a change is raised. Without it, a notice
                        // arriving while the snackbar is already open would set true to true and
                        // notify nothing.
                        IsSnackbarOpen = false;
                        IsSnackbarOpen = true;
                        break;
                    case NoticeSeverity.Error or NoticeSeverity.Critical:
                        SnackbarTitle = n.Title;
                        SnackbarMessage = n.Message;
                        SnackbarActionText = n.ActionText;
                        SnackbarActionCommand = n.Action as IRelayCommand ?? new RelayCommand(() => IsSnackbarOpen = false);
                        SnackbarDuration = n.Duration ?? TimeSpan.FromSeconds(10);

                        IsSnackbarOpen = false;
                        IsSnackbarOpen = true;
                        break;
                }
            });
        }
    }
}
