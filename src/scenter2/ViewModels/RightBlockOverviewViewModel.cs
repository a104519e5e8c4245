/*
 * Overview panel for one product. It mirrors name, version, serial info, open state and update
 * status from the ProductViewModel and turns the product's PropertyChanged names into this class's
 * names. Download and update checks reuse the product's own command objects, while the changelog,
 * AT browser, reset and factory-reset commands wrap product calls. The changelog opens a local
 * file first and falls back to a web URL. DialogService is set as a property rather than in the
 * constructor, and the download dialog does nothing until it is set.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Services;
using scenter2.Views.Controls;

namespace scenter2.ViewModels
{
    public partial class RightBlockOverviewViewModel : ObservableObject
    {
        [ObservableProperty]
        private ProductViewModel product;

        public IContentDialogService DialogService { get; set; }
        public bool IsValid => true;

        public string LabeledName => Product?.LabeledName ?? "N/A";
        public string ProductName => Product?.Name ?? "N/A";
        public string SoftwareVersion => Product?.SoftwareVersion ?? "<connect first>";
        public string SerialInfo => Product?.SerialInfo ?? "<connect first>";
        public bool IsOpen => Product.IsOpen;

        public bool IsUpdateAvailable => Product.IsUpdateAvailable;

        public Version AvailableVersion => Product.AvailableVersion;

        /// <summary>
        /// Derived from two product properties, so it is raised when either IsOpen or
        /// UpdateBannerVisible changes. For example, an open product with the banner hidden gives
        /// false.
        /// </summary>
        public bool ShowNewVersionPanel => Product.IsOpen && Product.UpdateBannerVisible;

        public RightBlockOverviewViewModel(ProductViewModel product)
        {
            Product = product;
            Product.PropertyChanged += OnProductPropertyChanged;
            ShowSoftwareDownloadDialogAsyncCommand = new AsyncRelayCommand<XamlRoot>(ShowSoftwareDownloadDialogAsync);
        }

        /// <summary>
        /// Product properties not listed here are ignored, so a newly mirrored property needs its
        /// own case. The product's Name surfaces as ProductName.
        /// </summary>
        private void OnProductPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProductViewModel.IsOpen):
                    OnPropertyChanged(nameof(IsOpen));
                    OnPropertyChanged(nameof(ShowNewVersionPanel));
                    break;
                case nameof(ProductViewModel.SoftwareVersion):
                    OnPropertyChanged(nameof(SoftwareVersion));
                    break;
                case nameof(ProductViewModel.SerialInfo):
                    OnPropertyChanged(nameof(SerialInfo));
                    break;
                case nameof(ProductViewModel.LabeledName):
                    OnPropertyChanged(nameof(LabeledName));
                    break;
                case nameof(ProductViewModel.Name):
                    OnPropertyChanged(nameof(ProductName));
                    break;
                case nameof(ProductViewModel.IsUpdateAvailable):
                    OnPropertyChanged(nameof(IsUpdateAvailable));
                    break;
                case nameof(ProductViewModel.AvailableVersion):
                    OnPropertyChanged(nameof(AvailableVersion));
                    break;
                case nameof(ProductViewModel.UpdateBannerVisible):
                    OnPropertyChanged(nameof(ShowNewVersionPanel));
                    break;
            }
        }

        /// <summary>
        /// Returns the product's existing command, so its running state and CanExecute are shared
        /// with every other binding to it.
        /// </summary>
        public IAsyncRelayCommand DownloadAndInstallCommand => Product.DownloadAndFlashCommand;
        public IAsyncRelayCommand CheckForUpdatesCommand => Product.CheckForUpdatesCommand;

        public System.Windows.Input.ICommand OpenChangeLogCommand => new AsyncRelayCommand(OpenChangeLogAsync);
        public System.Windows.Input.ICommand OpenAtBrowserWidgetCommand => new RelayCommand(OpenAtBrowserWidget);

        public System.Windows.Input.ICommand FactoryResetAsyncCommand => new AsyncRelayCommand(FactoryResetAsync);
        public System.Windows.Input.ICommand ResetAsyncCommand => new AsyncRelayCommand(ResetAsync);

        public IAsyncRelayCommand<XamlRoot> ShowSoftwareDownloadDialogAsyncCommand { get; }

        /// <summary>
        /// The XamlRoot comes from the command parameter and places the dialog in the calling
        /// window.
        /// </summary>
        private async Task ShowSoftwareDownloadDialogAsync(XamlRoot xamlRoot)
        {
            if (DialogService == null || Product == null) return;

            var dlg = new SoftwareDownloadDialog(Product);

            await DialogService.ShowDialogAsync(xamlRoot, dlg);
        }

        /// <summary>
        /// Tries a local changelog first. A relative path is resolved against the process's current
        /// directory, so docs/changes.md becomes that directory plus docs/changes.md. The method
        /// returns only when the launcher reports success. A missing file, a false result or any
        /// exception falls through to the remote URL.
        /// </summary>
        public async Task OpenChangeLogAsync()
        {
            var localPath = Product.FirmwareUpdate.ChangelogPath;
            if (!string.IsNullOrWhiteSpace(localPath))
            {
                try
                {
                    var full = Path.IsPathRooted(localPath)
                        ? localPath
                        : Path.GetFullPath(localPath);

                    if (File.Exists(full))
                    {
                        var file = await Windows.Storage.StorageFile.GetFileFromPathAsync(full);
                        if (await Launcher.LaunchFileAsync(file))
                            return;
                    }
                }
                catch
                {
                    // fall through to remote changelog
                }
            }

            // Only an absolute http or https URL is launched; an empty, relative or other-scheme
            // value ends the method without opening anything.
            var url = Product.FirmwareUpdate.RemoteChangelogUrl;
            if (!string.IsNullOrWhiteSpace(url) && Uri.TryCreate(url, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp))
            {
                await Launcher.LaunchUriAsync(uri);
            }
        }

        public void OpenAtBrowserWidget()
        {
            Product.EnsureWidget(WidgetKind.AtManual);
        }

        /// <summary>
        /// Awaits the product's factory reset; any exception propagates to the async command.
        /// </summary>
        public async Task FactoryResetAsync()
        {
            await Product.FactoryReset();
        }

        public async Task ResetAsync()
        {
            await Product.Reset();
        }
    }
}
