/*
 * Dialog hosting the socket connection form, wired the same way: the view model is created, bound
 * as DataContext, and checked in Closing.
 */
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;
using System.IO.Compression;
using System.Text.Json;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace scenter2.Views.Controls
{
    public sealed partial class AddSocketConnectionDialog : ContentDialog
    {
        public AddSocketConnectionViewModel FormViewModel { get; }
        public AddSocketConnectionDialog()
        {
            InitializeComponent();
            FormViewModel = new AddSocketConnectionViewModel();
            DataContext   = FormViewModel;
            Closing += OnDialogClosing;
        }
        private void OnDialogClosing(ContentDialog sender, ContentDialogClosingEventArgs args)
        {
            if (args.Result == ContentDialogResult.Primary)
            {
                // Validate returns false on failure and puts the reason in error. ErrorMessage
                // then shows that reason while the cancelled close keeps the dialog open.
                if (!FormViewModel.Validate(out string error))
                {
                    args.Cancel = true;
                    FormViewModel.ErrorMessage = error;
                }
            }
        }
    }
}
