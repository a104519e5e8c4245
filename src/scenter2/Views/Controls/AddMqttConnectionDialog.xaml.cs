/*
 * Dialog hosting the MQTT connection form. The constructor creates its view model and sets it as
 * the DataContext so the XAML binds to it. It also hooks Closing so that a close through the
 * primary button is validated before it completes.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using scenter2.ViewModels;
using System.IO.Compression;
using System.Text.Json;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace scenter2.Views.Controls
{
    public sealed partial class AddMqttConnectionDialog : ContentDialog
    {
        public AddMqttConnectionViewModel FormViewModel { get; }
        public AddMqttConnectionDialog()
        {
            InitializeComponent();
            FormViewModel = new AddMqttConnectionViewModel();
            DataContext   = FormViewModel;
            Closing += OnDialogClosing;
        }
        private void OnDialogClosing(ContentDialog sender, ContentDialogClosingEventArgs args)
        {
            if (args.Result == ContentDialogResult.Primary)
            {
                if (!FormViewModel.Validate(out string error))
                {
                    // Cancelling keeps the dialog open so the user can correct the form. Other
                    // buttons close it without validation.
                    args.Cancel = true;
                    FormViewModel.ErrorMessage = error;
                }
            }
        }
    }
}
