/*
 * Builds the application's single dependency-injection container when the app starts, and exposes
 * it as the static `Services` property together with the shared messenger, the main window and its
 * dispatcher queue. The constructor wires up the unhandled-exception hook and registers every
 * service, view model and factory before any code can resolve them. `OnLaunched` then loads the
 * error catalog and the app settings, in that order, and only afterwards creates and activates the
 * main window. When that window closes, `CleanupOnExit` may block until the workspace manager
 * finishes its own cleanup.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using scenter2.Controllers;
using scenter2.Coms;
using scenter2.Features;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2
{
    public partial class App : Application
    {
        /// <summary>
        /// Backing field shared by `MainWindow` and `DispatcherQueue`. `OnLaunched` assigns it
        /// directly, so the property setter's activation logic is not used there.
        /// </summary>
        private static Window? _mainWindow;

        /// <summary>
        /// Looked up in the container on every access rather than cached. Because it is registered
        /// as a singleton, every caller gets the same messenger. It throws if read before
        /// `ConfigureServices` has assigned `Services`.
        /// </summary>
        public static IMessenger Messenger
            => Services.GetRequiredService<IMessenger>();

        /// <summary>
        /// Set once at the end of `ConfigureServices`. Until then it holds null despite the
        /// non-nullable type.
        /// </summary>
        public static IServiceProvider Services { get; private set; } = null!;

        /// <summary>
        /// Assigning a non-null window through this setter also activates it. Assigning null only
        /// clears the field.
        /// </summary>
        public static Window? MainWindow
        {
            get => _mainWindow;
            private set
            {
                _mainWindow = value;
                if (_mainWindow != null)
                    _mainWindow.Activate();
            }
        }

        /// <summary>
        /// Stays null until a main window exists, so callers on other threads must handle null
        /// before `OnLaunched` has created the window.
        /// </summary>
        public static DispatcherQueue? DispatcherQueue => _mainWindow?.DispatcherQueue;

        /// <summary>
        /// Registration runs in the constructor, so the container is ready before `OnLaunched` or
        /// any XAML code resolves services from it.
        /// </summary>
        public App()
        {
            InitializeComponent();
            UnhandledException += App_UnhandledException;
            ConfigureServices();
        }

        /// <summary>
        /// Singletons share one instance for the app's lifetime. Transients give each resolution a
        /// new instance, so two view models that both request a transient never share it.
        /// </summary>
        private void ConfigureServices()
        {
            var services = new ServiceCollection();

            // Messenger
            services.AddSingleton<IMessenger>(WeakReferenceMessenger.Default);

            // Services
            services.AddSingleton<HelpService>();
            services.AddSingleton<IWidgetLauncher, WidgetLauncher>();
            services.AddSingleton<IDispatcherService, DispatcherService>();
            services.AddSingleton<IFilePickerService, FilePickerService>();
            services.AddSingleton<NavigationService>();
            services.AddSingleton<INotificationService, NotificationService>();
            services.AddSingleton<IProductColorService, ProductColorService>();
            services.AddSingleton<IWorkspaceStorage, WorkspaceStorage>();
            services.AddSingleton<IWorkspaceVmFactory, WorkspaceVmFactory>();
            services.AddSingleton<IProductVmFactory, ProductVmFactory>();
            services.AddSingleton<IWidgetVmFactory, WidgetVmFactory>();
            services.AddSingleton<IWidgetHost, WorkspaceWidgetHost>();
            services.AddSingleton<ISerialPortRegistry, SerialPortRegistry>();
            services.AddSingleton<IErrorCatalogProviderAsync, ErrorCatalogProviderAsync>();
            services.AddSingleton<IErrorCatalogAccessor, ErrorCatalogAccessor>();
            services.AddSingleton<IErrorCatalogBootstrapper, ErrorCatalogBootstrapper>();
            services.AddSingleton<IErrorCatalogReloader, ErrorCatalogReloader>();
            services.AddSingleton<IErrorCodeService, ErrorCodeService>();
            // Both constructor arguments are passed as null here, unlike the releases client
            // below, which gets a configured `HttpClient`.
            services.AddSingleton<GitHubContentsClient>(new GitHubContentsClient(null, null));
            // The client is built once at registration with no token, so GitHub requests carry no
            // `Authorization` header.
            services.AddSingleton<GitHubReleasesClient>(new GitHubReleasesClient(BuildGitHubHttpClient(),
                Environment.GetEnvironmentVariable("SCENTER2_GITHUB_API")));   // unset: api.github.com
            services.AddSingleton<ReleaseBasedFirmwareChecker>();
            services.AddSingleton<DirectoryBasedFirmwareChecker>();
            services.AddSingleton<FirmwareAssetDownloader>();
            services.AddSingleton<ISerialPortRegistry, SerialPortRegistry>();

            // Transients
            services.AddTransient<ISerialPortShim, LeasedSerialPortShim>();
            // Registers a factory that wraps a delegate. Each created `SerialCommandManager`
            // receives exactly the shim, port and baud rate its caller passes in, instead of
            // values resolved from the container.
            services.AddTransient(sp =>
                new SerialCommandManagerFactory((shim, port, baud) => new SerialCommandManager(shim, port, baud)));
            services.AddTransient<ProductController>();
            services.AddTransient<IRawSerialSession, RawSerialSession>();
            services.AddTransient<FlashingManager>();

            // ViewModels
            services.AddSingleton<WorkspaceManagerViewModel>();
            services.AddSingleton<GeneralTabViewModel>();
            services.AddSingleton<DetailsTabViewModel>();
            services.AddSingleton<HelpTabViewModel>();
            services.AddSingleton<LeftSideBarViewModel>();
            services.AddSingleton<RightSideBarViewModel>();
            services.AddSingleton<SnackbarViewModel>();
            // Resolved fresh each time, unlike the sidebar and tab view models registered as
            // singletons just above.
            services.AddTransient<WorkspaceSelectionViewModel>();

            services.AddTransient<IContentDialogService, ContentDialogService>();
            services.AddTransient<SoftwareDownloadViewModel>();

            services.AddTransient<SocketConnectionsWidgetViewModel>();
            services.AddTransient<ProductConfigurationViewModel>();
            services.AddTransient<TerminalWidgetViewModel>();
            services.AddTransient<ScriptingWidgetViewModel>();
            // A single script-time instance is shared by every `ScriptingWidgetViewModel`, even
            // though those widget view models are transient.
            services.AddSingleton<Script.IScriptTime, Script.ScriptTime>();

            // BT connect wizard
            services.AddTransient<BluetoothConnectWizardViewModel>();
            services.AddTransient<BluetoothConnectAclConnectedStepViewModel>();
            services.AddTransient<BluetoothConnectOverviewStepViewModel>();
            services.AddTransient<BluetoothConnectSpsConnectedStepViewModel>();

            // WIFI connect wizard
            services.AddTransient<WifiConnectWizardViewModel>();
            services.AddTransient<WifiConnectOverviewStepViewModel>();
            services.AddTransient<WifiConnectAuthenticateStepViewModel>();
            services.AddTransient<WifiConnectConnectedStepViewModel>();

            // Debug log widget
            services.AddTransient<DebugLogWidgetViewModel>();
            services.AddTransient<DebugLogConfigurationViewModel>();

            // `ActivatorUtilities` matches the device, the product and the product's Bluetooth
            // connections feature to constructor parameters by type, and fills the remaining
            // parameters from `sp`. The feature is looked up on each wizard creation, not at
            // registration time.
            services.AddTransient(sp => new BluetoothWizardFactory(
                (device, product) => ActivatorUtilities.CreateInstance<BluetoothConnectWizardViewModel>(
                    sp, device, product, product.GetFeature<BluetoothConnectionsFeature>())));

            // Same pattern as the Bluetooth wizard, but it passes the product's Wi-Fi station
            // feature as the extra constructor argument.
            services.AddTransient(sp => new WifiConnectWizardFactory(
                (device, product) => ActivatorUtilities.CreateInstance<WifiConnectWizardViewModel>(
                    sp, device, product, product.GetFeature<WifiStationFeature>())));

            // Right sidebar block ViewModels
            services.AddTransient<RightBlockOverviewViewModel>();
            services.AddTransient<RightBlockSerialConnectionViewModel>();
            services.AddTransient<RightBlockWifiStationViewModel>();
            services.AddTransient<RightBlockWifiAccessPointViewModel>();
            services.AddTransient<RightBlockMqttConnectionViewModel>();
            services.AddTransient<RightBlockSocketConnectionsViewModel>();
            services.AddTransient<RightBlockBluetoothViewModel>();
            services.AddTransient<RightBlockBluetoothConnectionsViewModel>();
            services.AddTransient<RightBlockBluetoothGattServerViewModel>();

            // Right sidebar BLOCK factories (named, typed so DI doesn't confuse them)
            services.AddSingleton(sp => new RightBlockOverviewFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockOverviewViewModel>(sp, product)));
            // Each factory is a singleton, yet every call creates a new view model, with the given
            // product supplied as a constructor argument and everything else taken from the
            // container.
            services.AddSingleton(sp => new RightBlockSerialConnectionFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockSerialConnectionViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockWifiStationFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockWifiStationViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockWifiApFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockWifiAccessPointViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockMqttFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockMqttConnectionViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockSocketFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockSocketConnectionsViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockBluetoothFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockBluetoothViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockBtConnectionsFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockBluetoothConnectionsViewModel>(sp, product)));
            services.AddSingleton(sp => new RightBlockBtGattServerFactory(
                product => ActivatorUtilities.CreateInstance<RightBlockBluetoothGattServerViewModel>(sp, product)));

            // Right-sidebar factories bundle — everything the features need as ONE coherent service.
            // Add a new sidebar block once (class + this bundle) and it works for every product.
            services.AddSingleton(sp => new RightBlockFactories
            {
                Overview = sp.GetRequiredService<RightBlockOverviewFactory>(),
                Serial   = sp.GetRequiredService<RightBlockSerialConnectionFactory>(),
                WifiSta  = sp.GetRequiredService<RightBlockWifiStationFactory>(),
                WifiAp   = sp.GetRequiredService<RightBlockWifiApFactory>(),
                Mqtt     = sp.GetRequiredService<RightBlockMqttFactory>(),
                Socket   = sp.GetRequiredService<RightBlockSocketFactory>(),
                Bt       = sp.GetRequiredService<RightBlockBluetoothFactory>(),
                BtConn   = sp.GetRequiredService<RightBlockBtConnectionsFactory>(),
                BtGatt   = sp.GetRequiredService<RightBlockBtGattServerFactory>(),
            });

            // Building the provider freezes the registrations. Anything added to `services` after
            // this line is not visible through `Services`.
            Services = services.BuildServiceProvider();
        }
/// <summary>
/// The optional token becomes a Bearer `Authorization` header. The only call in this file passes
/// none, so no such header is set.
/// </summary>
private static HttpClient BuildGitHubHttpClient(string? token = null)
        {
            // These default headers are sent on every request made with this client, and each
            // request times out after 30 seconds.
            var h = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
            h.DefaultRequestHeaders.Accept.ParseAdd("application/vnd.github+json");
            h.DefaultRequestHeaders.UserAgent.ParseAdd("scenter2/1.0");
            h.DefaultRequestHeaders.Add("X-GitHub-Api-Version", "2022-11-28");
            // A null, empty or whitespace-only token adds no header, leaving requests
            // unauthenticated.
            if (!string.IsNullOrWhiteSpace(token))
                h.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return h;
        }
        /// <summary>
        /// Because this is `async void`, the base launch sequence does not await it. The window
        /// appears only after both the catalog load and the settings load have completed.
        /// </summary>
        protected override async void OnLaunched(LaunchActivatedEventArgs args)
        {
            // Load error catalog first (so ErrorCodeService can render titles/descriptions)
            try
            {
                // Any exception from catalog loading is swallowed, so startup continues without a
                // loaded catalog instead of stopping.
                var boot = Services.GetRequiredService<IErrorCatalogBootstrapper>();
                await boot.InitializeAsync();
            }
            catch (Exception)
            {
            }
            
            // First: check/restore app settings
            await AppSettingsViewModel.Instance.LoadAsync();
            
            // Settings are already loaded at this point, so they are in place before the window is
            // constructed. The field is set directly, which is why `Activate` is called explicitly
            // below.
            _mainWindow = new MainWindow();
            _mainWindow.Closed += OnMainWindowClosed;
            _mainWindow.Activate();
        }

        /// <summary>Fires when the last window is closing.</summary>
        private void OnMainWindowClosed(object sender, WindowEventArgs e)
        {
            // Runs synchronously inside the `Closed` handler, so the window's close waits for
            // `CleanupOnExit` to return.
            CleanupOnExit();
        }

        /// <summary>
        /// Final safety-net cleanup, called from OnMainWindowClosed.
        /// </summary>
        private void CleanupOnExit()
        {
            // The workspace manager's cleanup runs only when this setting is enabled. When it is
            // disabled, closing the window skips it entirely.
            if (AppSettingsViewModel.Instance.ShutdownDeviceOnDisconnectEnabled)
            {
                // 1. Save all open workspaces to StorageFolder
                // (off the UI thread, and waited for: the process ends with the window)
                Task.Run(Services.GetRequiredService<WorkspaceManagerViewModel>().CleanupOnExit).Wait();
            }
        }

        /// <summary>
        /// Does not set `e.Handled`, so after the optional debugger break the exception continues
        /// with its default unhandled behavior.
        /// </summary>
        private void App_UnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
        {
            // Breaks into the debugger only when one is attached. Without a debugger the handler
            // does nothing.
            if (Debugger.IsAttached)
                Debugger.Break();
        }
    }
}
