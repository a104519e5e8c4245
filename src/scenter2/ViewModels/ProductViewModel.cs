/*
 * Wraps one persisted product in a view model that owns its serial controller, flashing manager,
 * firmware update monitor, feature cache, widgets and context menu. The constructor builds the
 * controller first, subscribes to its connection, property, message, Wi-Fi and access point
 * events, and then wires the update monitor and the commands that depend on them. Controller and
 * manager events arrive off the UI thread and are marshalled through the dispatcher before
 * bindable state changes. A device connection loads the AT manual and device info, runs a forced
 * update check and starts periodic monitoring. A "+STARTUP" line reloads device info, and a
 * disconnect stops the monitor. Widget layout changes and serial setting changes call the save
 * callback.
 */
#pragma warning disable SYSLIB1054, MVVMTK0045, WFO1000
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI;
using Microsoft.UI.Xaml.Media;
using scenter2.Commands;
using scenter2.Controllers;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Exceptions;
using scenter2.Features;
using scenter2.Helpers;
using scenter2.Messages;
using scenter2.Models;
using scenter2.Models.Github;
using scenter2.Models.Persistence;
using scenter2.Services;
using scenter2.ViewModels;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

public partial class ProductViewModel : ObservableRecipient, IDisposable
{
    private readonly IDispatcherService _dispatcher;
    private readonly INotificationService _notifier;
    private readonly IServiceProvider _sp;
    private readonly IErrorCatalogReloader _errorReloader;
    private readonly HelpService _helpService;
    private readonly Action _requestSave;
    private readonly FirmwareAssetDownloader _downloader;
    private readonly ReleaseBasedFirmwareChecker _checker;
    private readonly Product _product;
    public string Id => _product.PersistentId;
    /// <summary>
    /// One cached feature instance per feature type, created on demand by GetFeature and disposed
    /// in Dispose.
    /// </summary>
    private readonly ConcurrentDictionary<Type, IProductFeature> _features = new();
    /// <summary>
    /// Keeps the exact close delegate attached to each widget, because a new lambda could not be
    /// used to detach it later.
    /// </summary>
    private readonly Dictionary<WidgetViewModel, EventHandler> _closeHandlers = new();
    public FlashingManager Flasher { get; }
    public WorkspaceViewModel OwnerWorkspace { get; internal set; }
    public ObservableCollection<ProductMenuItemViewModel> ProductMenuItems { get; } = [];
    public ProductCapabilities Capabilities { get; }
    public ProductController Controller => _controller;
    public ObservableCollection<WidgetViewModel> Widgets { get; } = [];
    private readonly ProductController _controller;
    private readonly WifiStationManager _wifi;
    private readonly WifiAccessPointManager _ap;
    private readonly FirmwareUpdateMonitor _updateMonitor;
    /// <summary>
    /// True while the monitor's available version is strictly newer than the parsed device version;
    /// it is only changed by RecomputeUpdateSticky.
    /// </summary>
    [ObservableProperty] private bool hasStickyUpdate;
    /// <summary>
    /// Widgets whose events are currently attached; it makes HookWidget idempotent when the same
    /// widget is added twice.
    /// </summary>
    private readonly HashSet<WidgetViewModel> _tracked = [];
    private int _bluetoothConnectionsCount;
    [ObservableProperty]
    public partial bool IsSelected { get; set; }
    [ObservableProperty]
    public partial bool IsWifiConnected { get; set; }
    [ObservableProperty]
    public partial bool IsApUp { get; set; }
    /// <summary>
    /// The last version announced by a toast, read and written only inside dispatcher callbacks so
    /// that repeated detections of the same version stay silent.
    /// </summary>
    private Version _lastAnnouncedVersion;
    [ObservableProperty]
    private FirmwareUpdateStatus firmwareUpdate = new FirmwareUpdateStatus();
    public IAsyncRelayCommand DownloadAndFlashCommand { get; }
    public IRelayCommand CancelFlashCommand { get; }
    public IAsyncRelayCommand CheckForUpdatesCommand { get; }
    public IRelayCommand<ProductViewModel> BackgroundTappedCommand { get; }
    public IRelayCommand ConnectAndInitializeAsyncCommand { get; }
    public IRelayCommand DisconnectAsyncCommand { get; }
    public Version CurrentFirmwareVersion
    {
        get
        {
            // Version.TryParse handles plain strings such as "2.1.0". A two-part string such as
            // "1.2" also parses, and its undefined build number compares lower than 1.2.0.
            if (Version.TryParse(_product.SoftwareVersion, out var v))
                return v;

            // The fallback takes the first x.y.z that starts on a word boundary, so "Firmware
            // 3.2.1 build" gives 3.2.1. A null or unmatched string gives 0.0.0, so any available
            // version counts as newer.
            var m = Regex.Match(_product.SoftwareVersion ?? "", @"\b(\d+)\.(\d+)\.(\d+)");
            return m.Success
                ? new Version(int.Parse(m.Groups[1].Value),
                              int.Parse(m.Groups[2].Value),
                              int.Parse(m.Groups[3].Value))
                : new Version(0, 0, 0);
        }
    }

    public bool UpdateBannerVisible => HasStickyUpdate;

    public bool IsUpdateNewerThanCurrent
    {
        get
        {
            var avail = FirmwareUpdate.AvailableVersion;
            // A null available version means nothing to compare, so the result is false rather
            // than a comparison against null.
            return avail != null && avail > CurrentFirmwareVersion;
        }
    }



    public bool HasBluetooth => Capabilities.SupportsBluetooth;
    public bool HasWifi => Capabilities.SupportsWifi;
    private static readonly SolidColorBrush GreenBrush = new SolidColorBrush(Colors.Green);
    private static readonly SolidColorBrush RedBrush = new SolidColorBrush(Colors.Red);
    public bool IsOpen => _controller.IsOpen;
    public int BluetoothConnectionsCount
    {
        get => _bluetoothConnectionsCount;
        private set
        {
            // The dependent flag is raised only when the count really changes, so 0 to 2 notifies
            // but 2 to 2 does not.
            if (SetProperty(ref _bluetoothConnectionsCount, value))
                OnPropertyChanged(nameof(HasAtLeastOneBluetoothConnection));
        }
    }
    public bool HasAtLeastOneBluetoothConnection => BluetoothConnectionsCount > 0;
    public bool IsUpdateAvailable => FirmwareUpdate.State == FirmwareUpdateState.UpdateAvailable;
    public Version AvailableVersion => FirmwareUpdate.AvailableVersion;

    public string ProductId => _product.PersistentId;
    public string LabeledName => _product.LabeledName;
    public string Name => _product.Name;
    public string GithubProductName => _product.GithubProductName;
    public string PortName => _product.PortName;
    public int BaudRate => _product.BaudRate;
    public int DataBits => _product.DataBits;
    public int Parity => _product.Parity;
    public int StopBits => _product.StopBits;
    public bool FlowControl => _product.FlowControl;
    public string SoftwareVersion => _product.SoftwareVersion;
    public string SerialInfo => _product.SerialInfo;
    public int CurrentBaudRate => _controller.BaudRate;
    /// <summary>
    /// The brush tracks IsOpen, and OnControllerPropertyChanged raises this property together with
    /// IsOpen.
    /// </summary>
    public Brush ConnectionColor => IsOpen ? GreenBrush : RedBrush;
    public ProductViewModel(
        Product product,
        IServiceProvider sp,
        IDispatcherService dispatcher,
        IErrorCatalogReloader errorReloader,
        Action requestSave,
        HelpService helpService,
        INotificationService notifier,
        ReleaseBasedFirmwareChecker checker,
        FirmwareAssetDownloader downloader)
    {
        _product = product;
        _dispatcher = dispatcher;
        _checker = checker;
        _downloader = downloader;
        _sp = sp;
        _errorReloader = errorReloader;
        _requestSave = requestSave;
        _helpService = helpService;
        _notifier = notifier;

        // The controller is resolved from the service provider first, because the Wi-Fi managers,
        // the flasher and several commands below all read from it.
        _controller = ActivatorUtilities.CreateInstance<ProductController>(_sp);

        _controller.DeviceConnected += OnDeviceConnected;
        _controller.DeviceDisconnected += OnDeviceDisconnected;
        _controller.PropertyChanged += OnControllerPropertyChanged;
        _controller.MessageReceived += OnMessageReceived;

        _wifi = _controller.WifiStationManager;
        // The initial station and access point states are read before subscribing, so the flags
        // are correct even if no event is raised later.
        IsWifiConnected = _wifi.CurrentConnection?.IsConnected ?? false;
        _wifi.WifiConnected += OnWifiConnected;
        _wifi.WifiDisconnected += OnWifiDisconnected;

        _ap = _controller.WifiAccessPointManager;
        IsApUp = _ap.CurrentAccessPoint?.IsActive ?? false;
        _ap.AccessPointUp += OnApUp;
        _ap.AccessPointDown += OnApDown;


        // The flasher receives this controller as an explicit constructor argument, so flashing
        // uses the same port as the rest of the view model.
        Flasher = ActivatorUtilities.CreateInstance<FlashingManager>(_sp, _controller);

        Widgets.CollectionChanged += OnWidgetsCollectionChanged;

        // Capabilities must be set before CreateMenuItems runs at the end, because HasBluetooth
        // and HasWifi decide which menu groups are built.
        Capabilities = product.Capabilities;

        // These two features are created eagerly so that they exist from construction on; other
        // features are created on first request.
        _ = GetFeature<CommunicationLogFeature>();
        _ = GetFeature<WifiAccessPointFeature>();

        // ETags are saved in local settings under EtagKey, which lets the monitor reuse them
        // across runs for conditional release queries.
        var store = new LocalSettingsStore();

        _updateMonitor = new FirmwareUpdateMonitor(
            checker,
            dispatcher,
            owner: "u-calnetra",
            repo: "u-connectXpress",
            branch: "main",
            productName: _product.GithubProductName,
            getCurrentVersion: () => CurrentFirmwareVersion,
            loadEtagAsync: () => store.GetStringAsync(EtagKey("u-calnetra", "u-connectXpress", "main", _product.GithubProductName)),
            persistEtagAsync: (et) => store.SetStringAsync(EtagKey("u-calnetra", "u-connectXpress", "main", _product.GithubProductName), et)
        );

        // Detection raises a toast through OnUpdateDetected, while state changes reach the UI
        // through the shared status object below.
        _updateMonitor.UpdateDetected += OnUpdateDetected;

        // Hook status text from the monitor
        FirmwareUpdate = _updateMonitor.Status;
        // The monitor's Status instance is shared rather than copied, so every change the monitor
        // makes shows here and reaches OnFirmwareUpdateStatusChanged.
        FirmwareUpdate.PropertyChanged += OnFirmwareUpdateStatusChanged;

        // commands that do network:
        DownloadAndFlashCommand = new AsyncRelayCommand(
            DownloadAndFlashAsync,
            canExecute: () => FirmwareUpdate.State == FirmwareUpdateState.UpdateAvailable && !FirmwareUpdate.IsChecking);

        // Cancelling is allowed only while preparing or flashing. The StateChanged hook below
        // re-evaluates this whenever the flasher moves between states.
        CancelFlashCommand = new RelayCommand(
            () => Flasher.Cancel(),
            canExecute: () => Flasher.FlashingState == FlashingState.Flashing ||
                              Flasher.FlashingState == FlashingState.Preparing);

        Flasher.StateChanged += _ => CancelFlashCommand.NotifyCanExecuteChanged();

        // Checking needs an open port. Can-execute is refreshed both on IsOpen changes and on any
        // change to the update status.
        CheckForUpdatesCommand = new AsyncRelayCommand(
            () => _updateMonitor.ManualCheckAsync(true),
            canExecute: () => IsOpen && !FirmwareUpdate.IsChecking);

        ConnectAndInitializeAsyncCommand = new AsyncRelayCommand(async () => await ConnectAndInitializeAsync());
        DisconnectAsyncCommand = new AsyncRelayCommand(Disconnect);

        // Built last because the menu enabled evaluators read IsOpen, IsApUp and IsWifiConnected,
        // which are all initialised by this point.
        CreateMenuItems();
    }
    private void OnUpdateDetected(FirmwareUpdateInfo info)
    {
        // Detection may happen on a background thread, so the duplicate check and the toast both
        // run on the dispatcher.
        _dispatcher.EnqueueAsync(() =>
        {
            // avoid repeat toasts for the same version during app lifetime
            if (_lastAnnouncedVersion == info.AvailableVersion) return;
            _lastAnnouncedVersion = info.AvailableVersion;

            // The toast's action is the same command the UI binds to, so its can-execute rule also
            // applies when it is started from the toast.
            _notifier.Publish(new Notice(
                "Firmware update available",
                $"{info.Product} → v{info.AvailableVersion}",
                NoticeSeverity.Info,
                ActionText: "Download & flash",
                Action: DownloadAndFlashCommand));
        });
    }
    private async Task DownloadAndFlashAsync()
    {
        // The version is read once at the start, so a status change during the download does not
        // switch assets partway through.
        var avail = FirmwareUpdate.AvailableVersion;
        var productFilter = _product.GithubProductName;

        var remote = await _checker.GetAssetsForVersionAsync("u-calnetra", "u-connectXpress", "main", productFilter, avail);
        // An unknown version or product stops the operation before anything is downloaded or
        // flashed.
        if (remote is null) throw new InvalidOperationException("Required assets not found for the selected version.");

        // Safe to tweak UI-bound props directly in VM:
        await _dispatcher.EnqueueAsync(() =>
        {
            FirmwareUpdate.RemoteChangelogUrl = remote.ChangelogUrl;
            // The old local changelog path is cleared so the UI does not show the previous
            // download's changelog next to the new remote link.
            FirmwareUpdate.ChangelogPath = null;
        });

        var local = await _downloader.DownloadAsync(remote);
        // The error catalogue and the compiled AT manual are refreshed from the downloaded files
        // when present; a failure in either still lets flashing go ahead.
        if (!string.IsNullOrEmpty(local.ErrorCodesYamlPath))
        {
            try
            {
                await _errorReloader.LoadFromYamlFileAsync(local.ErrorCodesYamlPath);
            }
            catch (Exception ex)
            {
            }
        }

        if (!string.IsNullOrEmpty(local.CompiledYamlPath))
        {
            try
            {
                var atFeature = GetFeature<AtManualFeature>();

                await atFeature.LoadFromCompiledYamlAsync(local.CompiledYamlPath);
            }
            catch (Exception ex)
            {
            }
        }

        await _dispatcher.EnqueueAsync(() =>
        {
            FirmwareUpdate.LastDownloadedFolder = local.Folder;
            FirmwareUpdate.ChangelogPath = local.ChangelogPath;
            FirmwareUpdate.RemoteChangelogUrl = remote.ChangelogUrl;
        });

        // Flash
        int current = _product.BaudRate;
        // Flashing runs at least at 115200 baud: a product at 9600 flashes at 115200, and one at
        // 921600 keeps 921600.
        int flash = Math.Max(current, 115200);
        using var flashDone = new CancellationTokenSource();
        // The startup wait starts before flashing so that the reboot line sent after the last
        // block cannot be missed; its only limit is the token cancelled below.
        var startup = _controller.WaitForEventAsync("+STARTUP", Timeout.InfiniteTimeSpan, flashDone.Token);
        await FlashAsync(local.BinaryPath, current, flash);
        flashDone.CancelAfter(TimeSpan.FromSeconds(30));   // the 30 s run from the last block, not from the start

        // Post-flash refresh
        if (Flasher.FlashingState == FlashingState.Completed)
        {
            // The port is reopened if flashing left it closed, and device info is reloaded only
            // after the reboot line, so the version read is the new one.
            if (!IsOpen) await ConnectAndInitializeAsync();
            await startup;   // the module reboots after the last block
            await LoadDeviceInfoAsync();
            // A forced recheck after flashing lets the status and sticky banner reflect the newly
            // installed version.
            await _updateMonitor.ManualCheckAsync(true);
        }
    }
    public async Task ManualCheckAsync(bool force = false)
    {
        await _updateMonitor.ManualCheckAsync(force: true);
    }
    public async Task FlashAsync(string filePath, int currentBaudRate, int flashingBaudRate, CancellationToken cancellationToken = default)
    {
        await Flasher.FlashAsync(filePath, currentBaudRate, flashingBaudRate, cancellationToken);
    }
    private void OnDeviceConnected()
    {
        // fire-and-forget OK
        OnDeviceConnectedAsync();
    }
    private async Task OnDeviceConnectedAsync()
    {
        // The AT manual is loaded before any device command runs, then the overview tab is shown
        // and device info is read.
        var at = GetFeature<AtManualFeature>();
        await at.EnsureLoadedAsync();

        WeakReferenceMessenger.Default.Send(new SwitchToTabMessage(RightSidebarTabs.Overview));
        await LoadDeviceInfoAsync();

        // The sticky flag is recomputed against the fresh version before the forced check and
        // periodic monitoring start.
        RecomputeUpdateSticky();
        await _updateMonitor.ManualCheckAsync(force: true);
        _updateMonitor.Start();
    }
    private void OnDeviceDisconnected(object sender, DeviceDisconnectedEventArgs e)
    {
        // Periodic checks stop while disconnected; the next DeviceConnected starts them again
        // after a forced check.
        _updateMonitor.Stop();
        _notifier.Publish(new Notice(
            "Device disconnected",
            e.Message,
            NoticeSeverity.Warning,
            Code: "serial/disconnect"));
    }
    private void OnFirmwareUpdateStatusChanged(object? s, PropertyChangedEventArgs e)
    {
        // Both commands read State and IsChecking, so any status property change re-evaluates
        // them.
        DownloadAndFlashCommand.NotifyCanExecuteChanged();
        CheckForUpdatesCommand.NotifyCanExecuteChanged();
        if (e.PropertyName == nameof(FirmwareUpdateStatus.State))
        {
            // These properties are derived from the status object, so their notifications are
            // raised by hand whenever State or AvailableVersion changes.
            OnPropertyChanged(nameof(IsUpdateAvailable));
            OnPropertyChanged(nameof(IsUpdateNewerThanCurrent));
            RecomputeUpdateSticky();
        }
        if (e.PropertyName == nameof(FirmwareUpdateStatus.AvailableVersion))
        {
            OnPropertyChanged(nameof(AvailableVersion));
            OnPropertyChanged(nameof(IsUpdateNewerThanCurrent));
            RecomputeUpdateSticky();
        }
    }
    private void OnWifiConnected(WifiConnection a)
    {
        // The flag is set before the menu refresh because the socket and MQTT items read it in
        // their enabled evaluators.
        _dispatcher.Enqueue(() =>
        {
            IsWifiConnected = true;

            foreach (var item in ProductMenuItems)
                item.RaiseIsEnabledChanged();
        });
    }
    private void OnWifiDisconnected(WifiConnection a)
    {
        _dispatcher.Enqueue(() =>
        {
            IsWifiConnected = false;

            foreach (var item in ProductMenuItems)
                item.RaiseIsEnabledChanged();
        });
    }
    private void OnApUp(WifiAccessPoint a)
    {
        _dispatcher.Enqueue(() =>
        {
            // The Wi-Fi scan item is disabled while the access point is up, so every menu item
            // re-evaluates after the flag changes.
            IsApUp = true;

            foreach (var item in ProductMenuItems)
                item.RaiseIsEnabledChanged();
        });
    }
    private void OnApDown(WifiAccessPoint a)
    {
        _dispatcher.Enqueue(() =>
        {
            IsApUp = false;

            foreach (var item in ProductMenuItems)
                item.RaiseIsEnabledChanged();
        });
    }
    public TFeature GetFeature<TFeature>() where TFeature : class, IProductFeature
    {
        // The first request for a type creates the feature with this view model as an extra
        // constructor argument and caches it, and later requests return the cached instance.
        if (_features.TryGetValue(typeof(TFeature), out var existing))
            return (TFeature)existing;

        var created = ActivatorUtilities.CreateInstance<TFeature>(_sp, this);
        _features[typeof(TFeature)] = created;
        return created;
    }
    public void RestoreWidgetsFromDtoAsync(ProductDto dto, IWidgetVmFactory factory)
    {
        // A null or empty widget list restores nothing and leaves the current widgets untouched.
        if (dto.Widgets is null || dto.Widgets.Count == 0) return;

        // Widgets are added in ascending ZIndex order, so lower layers are added first. Each Add
        // raises CollectionChanged, which hooks the widget and requests a save.
        foreach (var wdto in dto.Widgets.OrderBy(w => w.ZIndex))
        {
            // The stored integer is cast to WidgetKind without a range check, and the factory
            // decides what to build for that value.
            var kind = (WidgetKind)wdto.Kind;
            var vm = factory.Create(kind, this);

            vm.X = wdto.X; vm.Y = wdto.Y; vm.Width = wdto.Width; vm.Height = wdto.Height;
            vm.ZIndex = wdto.ZIndex;

            vm.IsOpen = wdto.IsOpen;

            Widgets.Add(vm);
        }
    }
    private void OnWidgetsCollectionChanged(object? s, NotifyCollectionChangedEventArgs e)
    {
        if (e.NewItems != null)
        {
            foreach (WidgetViewModel w in e.NewItems)
            {
                HookWidget(w);
            }
        }

        if (e.OldItems != null)
        {
            foreach (WidgetViewModel w in e.OldItems)
            {
                UnhookWidget(w);
            }
        }

        // A save is requested on every collection change, including adds made during restore.
        _requestSave();
    }
    private void HookWidget(WidgetViewModel w)
    {
        // HashSet.Add returns false for a widget already tracked, which prevents a second set of
        // handlers on it.
        if (_tracked.Add(w))
        {
            // A close request removes the widget from the collection, and that removal reaches
            // UnhookWidget through CollectionChanged.
            EventHandler handler = (_, __) => Widgets.Remove(w);
            w.CloseRequested += handler;
            _closeHandlers[w] = handler;

            w.PropertyChanged += OnWidgetPropertyChanged;
            // Each hooked widget is pointed back at this product, even when it was created
            // elsewhere.
            w.Product = this;
        }
    }
    private void UnhookWidget(WidgetViewModel w)
    {
        // Property and close handlers are detached separately, so a widget missing from one map is
        // still removed from the other.
        if (_tracked.Remove(w))
        {
            w.PropertyChanged -= OnWidgetPropertyChanged;
        }
        if (_closeHandlers.Remove(w, out var handler))
        {
            w.CloseRequested -= handler;
        }
    }
    private void OnWidgetPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only layout and title changes are persisted; any other widget property change causes no
        // save.
        if (e.PropertyName is
            nameof(WidgetViewModel.X) or
            nameof(WidgetViewModel.Y) or
            nameof(WidgetViewModel.Width) or
            nameof(WidgetViewModel.Height) or
            nameof(WidgetViewModel.ZIndex) or
            nameof(WidgetViewModel.Title))
        {
            _requestSave();
        }
    }
    private async void OnMessageReceived(string line)
    {
        try
        {
            // Exceptions are caught here because an async void handler has no caller that could
            // observe them.
            if (line.StartsWith("+STARTUP"))
                await Task.Run(LoadDeviceInfoAsync);   // off the read thread, which must read the replies
        }
        catch (Exception ex)
        {
        }
    }
    private void OnControllerPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // The controller raises property changes off the UI thread, so all notifications are
        // re-raised inside the dispatcher.
        _dispatcher.Enqueue(() =>
        {
            if (e.PropertyName == nameof(ProductController.IsOpen))
            {
                OnPropertyChanged(nameof(IsOpen));
                OnPropertyChanged(nameof(ConnectionColor));
                // Opening or closing the port changes the check command's can-execute and every
                // menu item's enabled state.
                CheckForUpdatesCommand.NotifyCanExecuteChanged();
                foreach (var item in ProductMenuItems)
                    item.RaiseIsEnabledChanged();
            }
            if (e.PropertyName == nameof(ProductController.BaudRate))
            {
                OnPropertyChanged(nameof(CurrentBaudRate));
            }
        });
    }
    public async Task LoadDeviceInfoAsync()
    {
        try
        {
            // Echo is turned off and extended errors on before any queries. If either command
            // reports false, the remaining steps are skipped.
            var echo = await new SetEchoCommand(false).ExecuteAsync(_controller);
            if (!echo) return;

            var error = await new SetExtendedErrorsCommand(true).ExecuteAsync(_controller);
            if (!error) return;

            var softwareVersion = await new GetSoftwareVersionCommand().ExecuteAsync(_controller);
            var serialInfo = await new GetSerialInfoCommand().ExecuteAsync(_controller);
            // The queries run on the calling thread, while the model update and notifications run
            // on the dispatcher. The sticky flag is recomputed because CurrentFirmwareVersion is
            // parsed from the new version string.
            await _dispatcher.EnqueueAsync(() =>
            {
                _product.SoftwareVersion = softwareVersion;
                _product.SerialInfo = serialInfo;
                OnPropertyChanged(nameof(SoftwareVersion));
                OnPropertyChanged(nameof(SerialInfo));
                RecomputeUpdateSticky();
            });

            // Configuration and status are loaded only after version and serial info, and the
            // controller receives this view model as their target.
            await _controller.LoadProductConfigurationAsync(this);
            await _controller.LoadProductStatusAsync(this);
        }
        catch (DeviceException dex)
        {
            // A DeviceException is reported as a timeout with a baud rate hint; other exceptions
            // are caught without a notice.
            _notifier.Publish(new Notice("Communication", "Serial communication timed out. Is correct baud rate configured?", NoticeSeverity.Critical));
        }
        catch (Exception ex)
        {
        }
    }
    public Task CleanupOnExit()
    {
        return Controller.CleanupOnExit();
    }
    [RelayCommand]
    public void Select(ProductViewModel vm)
    {
        var wmvm = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        if (wmvm.SelectedWorkspace != null)
        {
            // A null argument selects this product itself. Nothing is selected when no workspace
            // is active.
            wmvm.SelectedWorkspace.SelectedProduct = vm == null ? this : vm;
        }
    }
    [RelayCommand]
    private void SelectThisProduct()
    {
        var wmvm = App.Services.GetRequiredService<WorkspaceManagerViewModel>();

        var workspace = wmvm.SelectedWorkspace;
        if (workspace != null)
        {
            workspace.SelectedProduct = this;
        }
    }
    [RelayCommand]
    public void RemoveProductFromWorkspace()
    {
    }
    private void RecomputeUpdateSticky()
    {
        var avail = FirmwareUpdate.AvailableVersion;
        var current = CurrentFirmwareVersion;

        // For example, available 2.1.0 and current 2.0.3 give true, while a null available version
        // gives false.
        bool isNewer = avail != null && avail > current;
        if (HasStickyUpdate != isNewer)
        {
            HasStickyUpdate = isNewer;
            // UpdateBannerVisible is computed from HasStickyUpdate, so its change is raised here,
            // and only when the flag actually flips.
            OnPropertyChanged(nameof(UpdateBannerVisible));
        }
    }
    public IEnumerable<IProductFeature> GetAllFeatures() => _features.Values;
    [RelayCommand]
    public void OpenWidget(WidgetViewModel widgetViewModel)
    {
        var launcher = _sp.GetRequiredService<IWidgetLauncher>();
        launcher.Show(this, widgetViewModel.Kind);
    }
    public WidgetViewModel EnsureWidget(WidgetKind kind)
    {
        // The launcher decides whether a widget is created or reused, and the result it returns is
        // passed through.
        return _sp.GetRequiredService<IWidgetLauncher>().Show(this, kind);
    }
    public async Task<bool> ConnectAndInitializeAsync()
    {
        // Connecting also makes this the selected product in the active workspace.
        SelectThisProduct();

        if (!IsOpen)
        {
            // The port opens with the stored port name, baud rate and flow control. An already
            // open port returns true without being reopened.
            var openResult = await _controller.OpenPortAsync(_product.PortName, _product.BaudRate, _product.FlowControl);
            if (!openResult.IsSuccess)
            {
                // The hint is appended after a space only when the result has one.
                _notifier.Publish(new Notice("Connect failed", openResult.Error + (openResult.Hint != null ? " " + openResult.Hint : ""), NoticeSeverity.Error));
                return false;
            }
        }
        return true;
    }
    public async Task<bool> ChangeSerialParameters(int baudRate, bool flowControl)
    {
        // The stored model and the save request change only when the controller reports success,
        // so a failure leaves the saved settings as they were.
        var paramResult = await _controller.ChangeSerialParameters(baudRate, flowControl);
        if (paramResult.IsSuccess)
        {
            _product.BaudRate = baudRate;
            _product.FlowControl = flowControl;

            OnPropertyChanged(nameof(BaudRate));
            OnPropertyChanged(nameof(FlowControl));

            _notifier.Publish(new Notice("Communication", "Serial communication parameters updated", NoticeSeverity.Success));

            _requestSave();
            return true;
        }
        else
        {
            _notifier.Publish(new Notice("Communication", "Serial communication parameters update failed", NoticeSeverity.Error));
            return false;
        }

    }
    public async Task<bool> ChangeComPortAsync(string comPort)
    {
        // As with serial parameters, the stored port name changes and a save is requested only on
        // success.
        var paramResult = await _controller.ChangeComPortAsync(comPort);
        if (paramResult.IsSuccess)
        {
            _product.PortName = comPort;
            OnPropertyChanged(nameof(PortName));

            _notifier.Publish(new Notice("Communication", "COM port change to " + comPort, NoticeSeverity.Success));

            _requestSave();
            return true;
        }
        else
        {
            _notifier.Publish(new Notice("Communication", "COM port change to " + comPort + " failed", NoticeSeverity.Error));
            return false;
        }
    }
    public async Task Disconnect()
    {
        // Disconnecting also selects this product, and a port that is already closed is left
        // alone.
        SelectThisProduct();

        if (IsOpen)
            await _controller.CloseAsync();
    }
    [RelayCommand]
    public async Task DisconnectWifiAsync()
    {
        await Controller.WifiStationManager.DisconnectFromWifiAsync();
    }
    public async Task StoreAsync()
    {
        // The settings are persisted, the module restarts, and then the port is reopened if the
        // restart closed it.
        if (IsOpen)
        {
            await new PersistCommand().ExecuteAsync(_controller);
            await new RestartCommand().ExecuteAsync(_controller);
            await ConnectAndInitializeAsync();
        }
    }
    public async Task FactoryReset()
    {
        if (IsOpen)
        {
            // Persisting right after the factory reset makes the defaults the stored
            // configuration.
            await new FactoryResetCommand().ExecuteAsync(_controller);
            await new PersistCommand().ExecuteAsync(_controller);
        }
    }
    public async Task Reset()
    {
        if (IsOpen)
        {
            await new ResetCommand().ExecuteAsync(_controller);
        }
    }
    public async Task Send(string message)
    {
        // Sends a raw line with 5000 as the controller's timeout argument.
        await _controller.SendCommandAsync(message, 5000);
    }
    /// <summary>
    /// Builds the context menu once in a fixed order: terminal, Bluetooth and Wi-Fi groups as the
    /// capabilities allow, tools, then removal. The enabled evaluators are re-run by the Wi-Fi,
    /// access point and IsOpen handlers.
    /// </summary>
    private void CreateMenuItems()
    {
        {
            var item = new ProductMenuItemViewModel()
            {
                ItemType = MenuItemType.Command,
                Label = "Terminal",
                Glyph = "\uF8A5",
                IconColor = Colors.Yellow,
                Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.TerminalColored)),
            };
            item.SetIsEnabledEvaluator(() => IsOpen);
            ProductMenuItems.Add(item);
        }
        if (HasBluetooth)
        {
            ProductMenuItems.Add(new ProductMenuItemViewModel() { ItemType = MenuItemType.Separator });
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Bluetooth Scan",
                    Glyph = "\uE93E",
                    IconColor = Colors.WhiteSmoke,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.BluetoothScan)),
                };
                item.SetIsEnabledEvaluator(() => IsOpen);
                ProductMenuItems.Add(item);
            }
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Bluetooth connections",
                    Glyph = "\uE8CB",
                    IconColor = Colors.AliceBlue,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.BluetoothConnections)),
                };
                item.SetIsEnabledEvaluator(() => IsOpen);
                ProductMenuItems.Add(item);
            }
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Bluetooth GATT server",
                    Glyph = "\uF168",
                    IconColor = Colors.AliceBlue,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.BluetoothGattServer)),
                };
                item.SetIsEnabledEvaluator(() => IsOpen);
                ProductMenuItems.Add(item);
            }
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Bluetooth configuration",
                    Glyph = "\uF8B0",
                    IconColor = Colors.AliceBlue,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.BluetoothConfiguration)),
                };
                item.SetIsEnabledEvaluator(() => IsOpen);
                ProductMenuItems.Add(item);
            }
        }
        if (HasWifi)
        {
            ProductMenuItems.Add(new ProductMenuItemViewModel() { ItemType = MenuItemType.Separator });
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Wi‑Fi Scan",
                    Glyph = "\uEC3F",
                    IconColor = Colors.WhiteSmoke,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.WifiScan)),
                };
                // Scanning for networks is blocked while the module's access point is up.
                item.SetIsEnabledEvaluator(() => IsOpen && !IsApUp);
                ProductMenuItems.Add(item);
            }
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Socket connections",
                    Glyph = "\uE8CB",
                    IconColor = Colors.WhiteSmoke,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.SocketConnections)),
                };
                // Socket and MQTT widgets need both an open port and an active station connection.
                item.SetIsEnabledEvaluator(() => IsOpen && IsWifiConnected);
                ProductMenuItems.Add(item);
            }
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "MQTT connection",
                    Glyph = "\uE7BC",
                    IconColor = Colors.WhiteSmoke,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.MqttConnection)),
                };
                item.SetIsEnabledEvaluator(() => IsOpen && IsWifiConnected);
                ProductMenuItems.Add(item);
            }
            {
                var item = new ProductMenuItemViewModel()
                {
                    ItemType = MenuItemType.Command,
                    Label = "Wi‑FiAccess Point configuration",
                    Glyph = "\uF8B0",
                    IconColor = Colors.WhiteSmoke,
                    Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.WifiApConfig)),
                };
                item.SetIsEnabledEvaluator(() => IsOpen);
                ProductMenuItems.Add(item);
            }
        }

        ProductMenuItems.Add(new ProductMenuItemViewModel() { ItemType = MenuItemType.Separator });
        {
            var item = new ProductMenuItemViewModel()
            {
                ItemType = MenuItemType.Command,
                Label = "User commands",
                Glyph = "\uEA42",
                IconColor = Colors.WhiteSmoke,
                Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.UserCommands)),
            };
            item.SetIsEnabledEvaluator(() => IsOpen);
            ProductMenuItems.Add(item);
        }
        {
            var item = new ProductMenuItemViewModel()
            {
                ItemType = MenuItemType.Command,
                Label = "Scripting",
                Glyph = "\uE9D5",
                IconColor = Colors.WhiteSmoke,
                Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.Scripting)),
            };
            item.SetIsEnabledEvaluator(() => IsOpen);
            ProductMenuItems.Add(item);
        }
        {
            var item = new ProductMenuItemViewModel()
            {
                ItemType = MenuItemType.Command,
                Label = "AT Manual",
                Glyph = "\uE7BE",
                IconColor = Colors.WhiteSmoke,
                Command = new RelayCommand<object>(_ => EnsureWidget(WidgetKind.AtManual)),
            };
            item.SetIsEnabledEvaluator(() => IsOpen);
            ProductMenuItems.Add(item);
        }
        ProductMenuItems.Add(new ProductMenuItemViewModel() { ItemType = MenuItemType.Separator });
        {
            var item = new ProductMenuItemViewModel()
            {
                ItemType = MenuItemType.Command,
                Label = "Remove product",
                Glyph = "\uE74D",
                IconColor = Colors.IndianRed,
                Command = new RelayCommand<object>(async _ => await OwnerWorkspace.RemoveProduct(this)),
            };
            // A product can be removed only while its port is closed.
            item.SetIsEnabledEvaluator(() => !IsOpen);
            ProductMenuItems.Add(item);
        }
    }
    private sealed class Subscription : IDisposable
    {
        private readonly Action _dispose;
        public Subscription(Action d) { _dispose = d; }
        public void Dispose() { _dispose(); }
    }
    public void Dispose()
    {
        // The controller, Wi-Fi, access point, status and monitor handlers attached in the
        // constructor are removed, and then disposable features are disposed and the cache
        // emptied.
        _controller.DeviceConnected -= OnDeviceConnected;
        _controller.DeviceDisconnected -= OnDeviceDisconnected;
        _controller.PropertyChanged -= OnControllerPropertyChanged;
        _controller.MessageReceived -= OnMessageReceived;

        _wifi.WifiConnected -= OnWifiConnected;
        _wifi.WifiDisconnected -= OnWifiDisconnected;

        _ap.AccessPointUp -= OnApUp;
        _ap.AccessPointDown -= OnApDown;

        FirmwareUpdate.PropertyChanged -= OnFirmwareUpdateStatusChanged;

        _updateMonitor.UpdateDetected -= OnUpdateDetected;

        foreach (var f in _features.Values.OfType<IDisposable>())
            f.Dispose();
        _features.Clear();
    }
    internal static string EtagKey(string owner, string repo, string branch, string product)
    {
        // Leading and trailing 'X' characters are trimmed from the product name, so "ABCX" and
        // "ABC" share the key "etag::owner/repo/branch/ABC" for the same owner, repo and branch.
        var p = product.Trim('X');
        return $"etag::{owner}/{repo}/{branch}/{p}";
    }
}
