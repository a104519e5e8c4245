/*
 * Dialog for downloading a product's software. It builds a SoftwareDownloadViewModel from the
 * product and the dispatcher service in App.Services, binds it as the data context, and closes
 * itself once the view model sets DialogResult.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using scenter2.ViewModels;

namespace scenter2.Views.Controls;

public sealed partial class SoftwareDownloadDialog : ContentDialog
{
    public SoftwareDownloadViewModel FormViewModel { get; }

    public SoftwareDownloadDialog(ProductViewModel product)
    {
        InitializeComponent();

        // ایجاد SoftwareDownloadViewModel با دادن ProductViewModel
        FormViewModel = new SoftwareDownloadViewModel(
            product,
            App.Services.GetRequiredService<scenter2.Services.IDispatcherService>()
        );

        DataContext = FormViewModel;

        FormViewModel.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(FormViewModel.DialogResult))
            {
                // If DialogResult is set back to null, the change is still raised but the dialog
                // stays open.
                if (FormViewModel.DialogResult.HasValue)
                {
                    this.Hide();
                }
            }
        };
    }
}
