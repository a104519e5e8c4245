using System.Runtime.CompilerServices;
using System.Text.Json;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Enums;
using scenter2.Models;
using scenter2.Models.Persistence;
using scenter2.Services;
using scenter2.ViewModels;

namespace scenter2.Tests;

// workspaces.json (ApplicationData) and appsettings.json (LocalApplicationData) go to a temp folder:
// on Linux these are XDG_CONFIG_HOME and XDG_DATA_HOME (which must exist), set before any test code reads them.
static class TempAppData
{
    /// <summary>
    /// A module initializer runs before any other code in the test assembly, so the variables are
    /// set before the first path lookup.
    /// </summary>
    [ModuleInitializer]
    internal static void Init()
    {
        // The process id gives each test run its own folder, so parallel runs never share files.
        var root = Path.Combine(Path.GetTempPath(), "s-center2-tests-" + Environment.ProcessId);
        foreach (var (name, dir) in new[] { ("XDG_CONFIG_HOME", "config"), ("XDG_DATA_HOME", "data") })
            Environment.SetEnvironmentVariable(name, Directory.CreateDirectory(Path.Combine(root, dir)).FullName);
        // Deleting the folder at exit removes whatever the tests wrote.
        AppDomain.CurrentDomain.ProcessExit += (_, _) => Directory.Delete(root, recursive: true);
    }
}

public class WorkspaceTests
{
    // the part of App.ConfigureServices that workspaces and products run on
    static ServiceProvider Services() => new ServiceCollection()
        .AddSingleton<IMessenger>(WeakReferenceMessenger.Default)
        .AddSingleton<HelpService>()
        .AddSingleton<IDispatcherService, DispatcherService>()
        .AddSingleton<IWorkspaceStorage, WorkspaceStorage>()
        .AddSingleton<IWorkspaceVmFactory, WorkspaceVmFactory>()
        .AddSingleton<IProductVmFactory, ProductVmFactory>()
        .AddSingleton<IWidgetVmFactory, WidgetVmFactory>()
        .AddSingleton<WorkspaceManagerViewModel>()
        .AddTransient<WorkspaceSelectionViewModel>()
        .BuildServiceProvider();

    // The manager saves through DebouncedSaver 300 ms after the last change; wait for the labels expected.
    static async Task<WorkspacesFileV1> SavedAsync(IWorkspaceStorage storage, params string[] labels)
    {
        // This polls for up to 10 s (100 × 100 ms).
        for (var i = 0; i < 100; i++)
        {
            await Task.Delay(100);
            // While the .tmp file exists a save is still being written, so the file is not read
            // yet.
            if (File.Exists(storage.StoragePath + ".tmp")) continue;
            var file = await storage.LoadAsync();
            // A missing file or the wrong labels, in order, keeps the loop polling.
            if (file is not null && file.Workspaces.Select(w => w.Label).SequenceEqual(labels)) return file;
        }
        throw new TimeoutException("workspaces.json never held " + string.Join(", ", labels));
    }

    // The navigation at the end of AddWorkspace/DeleteWorkspace goes through App.Messenger, which only the
    // running App has; everything before it (list, label, selection, autosave) runs here.
    [Fact]
    public async Task Workspaces_are_seeded_created_restored_and_deleted_through_the_saved_file()
    {
        using (var sp = Services())
        {
            var storage = sp.GetRequiredService<IWorkspaceStorage>();
            // Without the file the manager seeds a single "Workspace 1".
            File.Delete(storage.StoragePath);
            var mgr = sp.GetRequiredService<WorkspaceManagerViewModel>();
            await mgr.InitializeAsync();
            Assert.Equal("Workspace 1", (await storage.LoadAsync())!.Workspaces.Single().Label);

            var selection = sp.GetRequiredService<WorkspaceSelectionViewModel>();
            // Record.Exception swallows the failure from the navigation, which only the running
            // App can do.
            Record.Exception(() => selection.ItemClickedCommand.Execute(selection.Items.Single(i => i.IsCreateNew)));
            var file = await SavedAsync(storage, "Workspace 1", "Workspace 2");
            Assert.Equal(mgr.SelectedWorkspace!.Workspace.Id, file.SelectedWorkspaceId);
        }

        // next start: the selection comes back, and a new label follows the highest number, not the count
        using (var sp = Services())
        {
            var storage = sp.GetRequiredService<IWorkspaceStorage>();
            var mgr = sp.GetRequiredService<WorkspaceManagerViewModel>();
            await mgr.InitializeAsync();
            Assert.Equal("Workspace 2", mgr.SelectedWorkspace!.Workspace.Label);

            // After this, one workspace remains, labelled 2, so the next label is "Workspace 3"
            // and not "Workspace 2".
            Record.Exception(() => mgr.DeleteWorkspace(mgr.Workspaces[0]));
            await SavedAsync(storage, "Workspace 2");
            Record.Exception(() => mgr.AddWorkspace(mgr.CreateWorkspaceVm("", "")));
            // Without this the last change could still be waiting in the 300 ms debounce when the
            // file is read.
            await mgr.CleanupOnExit();                    // app exit: the pending autosave is written at once
            var file = (await storage.LoadAsync())!;
            Assert.Equal(["Workspace 2", "Workspace 3"], file.Workspaces.Select(w => w.Label));
            // The workspace just added becomes the selected one.
            Assert.Equal(file.Workspaces[1].Id, file.SelectedWorkspaceId);
        }
    }

    // A product as WorkspaceMapper.ToDto writes it: serial settings, capabilities, widgets, user commands.
    [Fact]
    public async Task A_workspace_with_a_product_its_widgets_and_user_commands_loads_back_as_saved()
    {
        var product = new ProductDto
        {
            LabeledName = "Bench W36", Name = "NORA-W36 EVK", GithubProductName = "NORA-W36", PortName = "COM7",
            BaudRate = 921600, DataBits = 8, StopBits = 1, FlowControl = true, SerialInfo = "NORA-W36 EVK",
            Capabilities = new ProductCapabilities { SupportsBluetooth = true, SupportsWifi = true },
            Widgets =
            [
                new() { Kind = (int)WidgetKind.TerminalColored, X = 10, Y = 20, Width = 400, Height = 300, ZIndex = 2 },
                new() { Kind = (int)WidgetKind.UserCommands, X = 420, Y = 20, Width = 300, Height = 200, ZIndex = 3, Title = "Favourites" },
            ],
            UserCommands =
            [
                new() { Name = "Version", Command = "AT+GMR", Description = "firmware", IsEnabled = true },
                new() { Name = "Reboot", Command = "AT+CPWROFF", IsEnabled = false },
            ],
        };
        var saved = new WorkspacesFileV1 { Workspaces = [new() { Label = "Lab", Products = [product] }] };
        // The Id is generated with the workspace, so the selection can only be set after the
        // workspace exists.
        saved.SelectedWorkspaceId = saved.Workspaces[0].Id;

        var storage = new WorkspaceStorage();
        await storage.SaveAsync(saved);
        var loaded = await storage.LoadAsync();

        // A leftover .tmp file would mean SaveAsync returned before finishing its write.
        Assert.False(File.Exists(storage.StoragePath + ".tmp"));
        // Comparing the serialized JSON checks every nested property in one go, including widgets,
        // capabilities and user commands.
        Assert.Equal(JsonSerializer.Serialize(saved), JsonSerializer.Serialize(loaded));
    }

    [Fact]
    public async Task Settings_load_back_as_saved()
    {
        var saved = new AppSettingsViewModel
        {
            ShutdownDeviceOnDisconnectEnabled = true, ColorWidgetsByProductEnabled = false,
            ShowAllCommunicationEnabled = false, TerminalLineBufferSize = 250, FilterEmptySSIDsOnScanEnabled = false,
            FilterEmptyNamesOnScanEnabled = false, TrimDoubleQuotesOnIncomingDataEnabled = false,
        };
        // the file is written first; the "Settings saved" snackbar and the way back to the workspace need the App
        await Record.ExceptionAsync(saved.SaveAsync);

        // edits that Cancel drops: it reloads the saved settings, then goes back (which needs the App)
        var loaded = new AppSettingsViewModel { TerminalLineBufferSize = 42, ShutdownDeviceOnDisconnectEnabled = false };
        await Record.ExceptionAsync(loaded.Cancel);
        object Values(AppSettingsViewModel s) => (s.ShutdownDeviceOnDisconnectEnabled, s.ColorWidgetsByProductEnabled,
            s.ShowAllCommunicationEnabled, s.TerminalLineBufferSize, s.FilterEmptySSIDsOnScanEnabled,
            s.FilterEmptyNamesOnScanEnabled, s.TrimDoubleQuotesOnIncomingDataEnabled);
        // Both sides are boxed value tuples, which compare field by field.
        Assert.Equal(Values(saved), Values(loaded));
    }

    // A notice reaches the snackbar with its action; a repeat within 30 s is dropped unless it is an error
    [Fact]
    public void Notices_reach_the_snackbar_and_repeats_are_dropped_except_errors()
    {
        var notifier = new NotificationService();
        var snackbar = new SnackbarViewModel(notifier, new DispatcherService());
        var changed = new List<string?>();
        snackbar.PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        var flash = new RelayCommand(() => { });

        notifier.Publish(new Notice("Firmware update available", "NORA-W36 → v3.1.0", NoticeSeverity.Info,
            ActionText: "Download & flash", Action: flash, Code: "fw/NORA-W36"));
        Assert.True(snackbar.IsSnackbarOpen);
        Assert.Same(flash, snackbar.SnackbarActionCommand);
        // The action command must raise PropertyChanged so that a bound button picks up the new
        // action.
        Assert.Contains(nameof(SnackbarViewModel.SnackbarActionCommand), changed);

        // The snackbar is closed first so that any reopening can be seen.
        snackbar.IsSnackbarOpen = false;
        // This differs from the first notice only in its message and still counts as a repeat.
        notifier.Publish(new Notice("Firmware update available", "again", NoticeSeverity.Info, Code: "fw/NORA-W36"));
        Assert.False(snackbar.IsSnackbarOpen);

        notifier.Publish(new Notice("Connect failed", "COM7", NoticeSeverity.Error));
        // The snackbar is closed between the two errors so that the second one has to reopen it.
        snackbar.IsSnackbarOpen = false;
        notifier.Publish(new Notice("Connect failed", "COM7", NoticeSeverity.Error));
        Assert.True(snackbar.IsSnackbarOpen);
    }
}
