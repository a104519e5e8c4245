/*
 * Shows WinUI content dialogs: one method displays a dialog the caller built, the other builds a
 * one-line text editor around an EditStringViewModel and returns whether OK was pressed along with
 * the final text. Both set the XamlRoot before showing, because a ContentDialog needs one to know
 * which window it appears in.
 */
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

using scenter2.ViewModels;
using scenter2.Views.Controls;

namespace scenter2.Services
{
    public class ContentDialogService : IContentDialogService
    {
        public async Task<ContentDialogResult> ShowDialogAsync(
            XamlRoot xamlRoot,
            ContentDialog dialog)
        {
            dialog.XamlRoot = xamlRoot;
            return await dialog.ShowAsync();
        }
        public async Task<(bool IsPrimaryButtonClicked, string Value)> ShowEditStringAsync(
            Microsoft.UI.Xaml.XamlRoot xamlRoot,
            string title,
            string initialValue = null,
            string placeholder = null,
            string hint = null)
        {
            // Prepare VM and content view
            var vm = new EditStringViewModel
            {
                Content = initialValue ?? string.Empty,
                Placeholder = placeholder,
                Hint = hint
            };

            var dialogContent = new EditStringDialog
            {
                DataContext = vm
            };

            var dlg = new ContentDialog
            {
                XamlRoot = xamlRoot ?? throw new System.InvalidOperationException("XamlRoot is null."),
                Title = title,
                Content = dialogContent,
                PrimaryButtonText = "OK",
                CloseButtonText = "Cancel",
                DefaultButton = ContentDialogButton.Primary
            };

            // Keep OK disabled until valid
            dlg.IsPrimaryButtonEnabled = vm.IsValid;
            // OK follows vm.IsValid, but it is checked again only when Content changes, so changes
            // to other properties leave the button as it was.
            vm.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(EditStringViewModel.Content))
                    dlg.IsPrimaryButtonEnabled = vm.IsValid;
            };

            var result = await dlg.ShowAsync();   // returns None/Primary/Secondary
            // The text is returned even after Cancel or dismissal, so callers must check the flag
            // before using it.
            return (result == ContentDialogResult.Primary, vm.Content);
        }
    }
}
