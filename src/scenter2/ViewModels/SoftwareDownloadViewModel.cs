/*
 * Runs a firmware download dialog for one product: it relays the product flasher's progress and
 * state changes as its own property notifications, lets the user pick a firmware file and a
 * transfer baud rate, and then flashes. The picked path is saved in local settings and restored
 * when the view model is built. A download first unpacks the file into a fresh temp folder, loads
 * any extracted YAML data into the product, flashes the binary, and after a completed flash
 * reconnects and refreshes device info. DialogResult tells the host whether the dialog ended with
 * success (true) or with failure or cancel (false).
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Windows.Storage;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Helpers;
using scenter2.Services;

namespace scenter2.ViewModels
{
    public partial class SoftwareDownloadViewModel : ObservableObject
    {
        /// <summary>
        /// Flasher events are pushed through this dispatcher before they are re-raised, so bound
        /// views get them through the dispatcher's queue.
        /// </summary>
        private readonly IDispatcherService _dispatcher;
        // Product + flasher
        [ObservableProperty]
        private ProductViewModel product;

        public string SoftwareVersion => Product?.SoftwareVersion ?? "<connect first>";
        public int Progress => Product.Flasher.Progress;
        public double ProgressPercent => Product.Flasher.ProgressPercent;
        public int ProgressPercentInt => Product.Flasher.ProgressPercentInt;
        public FlashingState FlashingState => Product.Flasher.FlashingState;

        /// <summary>
        /// These flags have no setters, so they change only when OnFlasherPropertyChanged raises
        /// them along with FlashingState.
        /// </summary>
        public bool IsFlashing => FlashingState == FlashingState.Flashing;
        public bool IsCompleted => FlashingState == FlashingState.Completed;
        public bool IsFailed => FlashingState == FlashingState.Failed;
        public bool IsIdle => FlashingState == FlashingState.Idle;

        // Commands
        public ICommand PickFileCommand { get; }
        public ICommand CancelCommand { get; }

        // State
        [ObservableProperty] private string selectedFilePath;
        [ObservableProperty] private string displayFileName;
        [ObservableProperty] private bool? dialogResult;
        [ObservableProperty] private string errorMessage;
        /// <summary>
        /// Cleared when a download starts and set back in its finally block, so the download cannot
        /// be started twice at once.
        /// </summary>
        [ObservableProperty] private bool isDownloadEnabled = true;
        [ObservableProperty]
        private int selectedBaudRate;
        /// <summary>
        /// Offered transfer rates; the chosen one is passed to FlashAsync as the second rate, next
        /// to the product's current BaudRate.
        /// </summary>
        public ObservableCollection<int> BaudRates { get; } =
           new() { 115200, 128000, 230400, 250000, 460800, 500000, 576000, 921600, 1000000, 1152000, 1500000, 2000000, 3000000, 3500000, 4000000 };

        private readonly IFilePickerService _filePickerService;
        private readonly FirmwareFileProcessor _firmwareProcessor;
        private readonly IErrorCatalogReloader _errorReloader;
        /// <summary>
        /// Product is assigned before the flasher handler is attached, and the handler stays
        /// attached for the life of the view model. The services come from App.Services and throw
        /// if they are not registered.
        /// </summary>
        public SoftwareDownloadViewModel(ProductViewModel product, IDispatcherService dispatcher)
        {
            _dispatcher = dispatcher;
            Product = product;
            Product.Flasher.PropertyChanged += OnFlasherPropertyChanged;
            _filePickerService = App.Services.GetRequiredService<IFilePickerService>();
            _firmwareProcessor = new FirmwareFileProcessor();
            _errorReloader = App.Services.GetRequiredService<scenter2.Services.IErrorCatalogReloader>();

            PickFileCommand = new AsyncRelayCommand(PickFileAsync);
            CancelCommand = new RelayCommand(Cancel);
            SelectedBaudRate = Product.BaudRate;

            // Restore last selected file
            if (new LocalSettingsStore().GetStringAsync("LastSelectedFilePath").Result is string path)
            {
                // The saved path is read by blocking on the settings call, and only a string value
                // restores the selection. The shown name is cut to 30 characters, as in
                // PickFileAsync.
                SelectedFilePath = path;
                DisplayFileName = PathHelper.GetTrimmedFileName(path, 30);
            }
        }

        private void OnFlasherPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _dispatcher.Enqueue(() =>
            {
                // The three progress values are grouped, so a change to any one of them, for
                // example ProgressPercent, raises Progress, ProgressPercent and ProgressPercentInt
                // together.
                if (e.PropertyName == nameof(scenter2.Controllers.FlashingManager.Progress) ||
                    e.PropertyName == nameof(scenter2.Controllers.FlashingManager.ProgressPercent) ||
                    e.PropertyName == nameof(scenter2.Controllers.FlashingManager.ProgressPercentInt))
                {
                    OnPropertyChanged(nameof(Progress));
                    OnPropertyChanged(nameof(ProgressPercent));
                    OnPropertyChanged(nameof(ProgressPercentInt));
                }
                else if (e.PropertyName == nameof(scenter2.Controllers.FlashingManager.FlashingState))
                {
                    // A state change also raises the four derived flags, because they read
                    // FlashingState.
                    OnPropertyChanged(nameof(FlashingState));
                    OnPropertyChanged(nameof(IsFlashing));
                    OnPropertyChanged(nameof(IsCompleted));
                    OnPropertyChanged(nameof(IsFailed));
                    OnPropertyChanged(nameof(IsIdle));
                }
            });
        }

        private async Task PickFileAsync()
        {
            var path = await _filePickerService.PickFileAsync();
            // A null path leaves the earlier selection and the saved setting unchanged.
            if (path != null)
            {
                SelectedFilePath = path;
                DisplayFileName = PathHelper.GetTrimmedFileName(path, 30);
                // Saved under the same key the constructor reads, so the next dialog opens with
                // this file.
                await new LocalSettingsStore().SetStringAsync("LastSelectedFilePath", path);
            }
        }

        private void Cancel()
        {
            // The flasher is cancelled first, then the message is set and the dialog is closed
            // with a failed result.
            Product.Flasher.Cancel();
            ErrorMessage = "Flashing cancelled by user.";
            DialogResult = false;
        }

        // Run flasher and close
        [RelayCommand]
        private async Task DownloadSoftwareAsync()
        {
            // Whitespace-only paths count as no selection here.
            if (string.IsNullOrWhiteSpace(SelectedFilePath))
            {
                SnackbarService.Instance.ShowMessage("No file selected.");
                return;
            }

            if (SelectedBaudRate == 0)
            {
                SnackbarService.Instance.ShowMessage("Select a baud rate.");
                return;
            }
            IsDownloadEnabled = false;
            try
            {
                // Process the selected file (decompress, detect type, verify, compile if needed)
                var tempWorkDir = System.IO.Path.Combine(
                    System.IO.Path.GetTempPath(),
                    "s-center2",
                    "firmware_flash",
                    Guid.NewGuid().ToString());

                // Each run gets its own folder named by a new Guid, so repeated downloads never
                // share extracted files. The result supplies BinaryPath and the optional YAML
                // paths used below.
                var result = await _firmwareProcessor.ProcessAsync(
                    SelectedFilePath,
                    tempWorkDir);

                // Load spartnmap.yaml into the AtManualFeature so it can auto-populate responses
                if (!string.IsNullOrEmpty(result.CompiledYamlPath))
                {
                    // A failed spartnmap load is only logged, and flashing goes ahead.
                    try
                    {
                        var atManual = Product.GetFeature<AtManualFeature>();
                        await atManual.LoadFromCompiledYamlAsync(result.CompiledYamlPath);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(
                            $"[SoftwareDownload] Failed to load spartnmap.yaml: {ex.Message}");
                    }
                }

                // Load error codes from extracted error_codes.yaml (if present in firmware bundle)
                // This replaces the product's error catalog with version-specific error codes
                // and merges them into the global database for resolution
                if (!string.IsNullOrEmpty(result.ErrorCodesYamlPath))
                {
                    try
                    {
                        // As with the spartnmap load, a failure here is only logged and does not
                        // stop the flash.
                        await _errorReloader.LoadFromYamlFileAsync(result.ErrorCodesYamlPath);
                        System.Diagnostics.Debug.WriteLine(
                            "[SoftwareDownload] Loaded firmware-specific error codes from bundle");
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(
                            $"[SoftwareDownload] Failed to load error_codes.yaml: {ex.Message}");
                    }
                }


                // Perform flash with the original YModem file
                using var flashDone = new CancellationTokenSource();
                // The wait for +STARTUP is started before flashing, so an event that arrives
                // during or right after the transfer is not missed. Its own timeout is infinite,
                // so only flashDone limits it.
                var startup = Product.Controller.WaitForEventAsync("+STARTUP", Timeout.InfiniteTimeSpan, flashDone.Token);
                // Product.BaudRate is passed as the current rate and SelectedBaudRate as the rate
                // chosen for the transfer.
                await Product.FlashAsync(
                    result.BinaryPath,
                    Product.BaudRate,
                    SelectedBaudRate);
                flashDone.CancelAfter(TimeSpan.FromSeconds(30));   // the 30 s run from the last block, not from the start

                // If flashing ends in any other state without throwing, the reconnect steps are
                // skipped, yet the method still reaches DialogResult = true.
                if (Product.Flasher.FlashingState == FlashingState.Completed)
                {
                    // Reconnects only when the port was left closed after flashing.
                    if (!Product.IsOpen)
                    {
                        await Product.ConnectAndInitializeAsync();
                    }
                    // Device info and the manual check are run only after the startup event, so
                    // they see the rebooted module.
                    await startup;   // the module reboots after the last block
                    await Product.LoadDeviceInfoAsync();
                    await Product.ManualCheckAsync(force: true);
                }
            }
            catch (Exception ex)
            {
                // Any exception from processing, flashing or the post-flash steps lands here. The
                // early return skips the success result, while finally still re-enables the
                // button.
                SnackbarService.Instance.ShowMessage($"Flashing failed: {ex.Message}");
                DialogResult = false;
                return;
            }
            finally
            {
                IsDownloadEnabled = true;
            }

            DialogResult = true;
        }

      

        // Validation (optional)
        public bool Validate(out string error)
        {
            // Unlike the download check, this accepts a whitespace-only path. Besides returning
            // the message, it also stores it in ErrorMessage.
            if (string.IsNullOrEmpty(SelectedFilePath))
            {
                error = "No file selected for download.";
                ErrorMessage = error;
                return false;
            }
            error = null;
            return true;
        }
    }

}
