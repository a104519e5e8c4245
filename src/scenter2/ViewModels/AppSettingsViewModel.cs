/*
 * Keeps the user's application settings as bindable properties and stores them as indented JSON in
 * a folder under the user's local application data. SaveAsync copies the properties into an
 * AppSettings object and writes the file. It then shows a snackbar message and calls
 * OpenWorkspace(null) on the workspace manager taken from the service provider. Cancel reloads the
 * file to discard edits, then makes the same OpenWorkspace(null) call. LoadAsync copies the stored
 * values back into the properties and ignores any exception, leaving the current values as they
 * are.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Models;
using scenter2.Services;

namespace scenter2.ViewModels;

public partial class AppSettingsViewModel : ObservableObject
{
    private const string SettingsFileName = "appsettings.json";

    private const string SettingsDirectoryName = "s-center2";

    /// <summary>
    /// Computed once when the type is first used; SaveAsync and LoadAsync both read and write this
    /// one path.
    /// </summary>
    private static readonly string SettingsFilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        SettingsDirectoryName,
        SettingsFileName);

    /// <summary>
    /// Backs Instance, which creates it on first access; the public constructor still lets other,
    /// separate instances exist.
    /// </summary>
    private static AppSettingsViewModel _instance;

    [ObservableProperty]
    private bool _shutdownDeviceOnDisconnectEnabled;

    /// <summary>
    /// These initial values are what the properties hold until LoadAsync assigns the stored ones.
    /// </summary>
    [ObservableProperty]
    private bool _colorWidgetsByProductEnabled = true;

    [ObservableProperty]
    private bool _showAllCommunicationEnabled = true;

    [ObservableProperty]
    private int _terminalLineBufferSize = 1_000;

    [ObservableProperty]
    private bool _filterEmptySSIDsOnScanEnabled = true;

    [ObservableProperty]
    private bool _filterEmptyNamesOnScanEnabled = true;

    [ObservableProperty]
    private bool _trimDoubleQuotesOnIncomingDataEnabled = true;

    /// <summary>
    /// Gets the singleton instance of the AppSettingsViewModel, creating it if it does not already exist.
    /// </summary>
    public static AppSettingsViewModel Instance => _instance ??= new AppSettingsViewModel();

    public AppSettingsViewModel() { }

    [RelayCommand]
    public async Task SaveAsync()
    {
        var settings = new AppSettings
        {
            ShutdownDeviceOnDisconnectEnabled = ShutdownDeviceOnDisconnectEnabled,
            ColorWidgetsByProductEnabled = ColorWidgetsByProductEnabled,
            ShowAllCommunicationEnabled = ShowAllCommunicationEnabled,
            TerminalLineBufferSize = TerminalLineBufferSize,
            FilterEmptySSIDsOnScanEnabled = FilterEmptySSIDsOnScanEnabled,
            FilterEmptyNamesOnScanEnabled = FilterEmptyNamesOnScanEnabled,
            TrimDoubleQuotesOnIncomingDataEnabled = TrimDoubleQuotesOnIncomingDataEnabled
        };

        // Ensure directory exists
        var directory = Path.GetDirectoryName(SettingsFilePath);
        // Needed on first save, because WriteAllTextAsync fails when the target folder does not
        // exist.
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory!);
        }

        var json = JsonSerializer.Serialize(settings, new JsonSerializerOptions { WriteIndented = true });
        // Replaces the whole file; an exception here reaches the caller, so the snackbar and the
        // OpenWorkspace call are skipped.
        await File.WriteAllTextAsync(SettingsFilePath, json);

        SnackbarService.Instance.ShowMessage("Settings saved successfully.");
        // remove appsettings workspace from workspace manager
        var workspaceManagerViewModel = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        workspaceManagerViewModel.OpenWorkspace(null);
    }

    /// <summary>
    /// LoadAsync ignores its own failures, so the workspace is closed even if the saved values
    /// could not be restored.
    /// </summary>
    [RelayCommand]
    public async Task Cancel()
    {
        await LoadAsync();   // drop the edits: back to the saved settings
        // remove appsettings workspace from workspace manager
        var workspaceManagerViewModel = App.Services.GetRequiredService<WorkspaceManagerViewModel>();
        workspaceManagerViewModel.OpenWorkspace(null);
    }

    public async Task LoadAsync()
    {
        try
        {
            // no settings file: the defaults
            var json = File.Exists(SettingsFilePath) ? await File.ReadAllTextAsync(SettingsFilePath) : "{}";
            // Default options on both sides mean the names written at Serialize match here; "{}"
            // yields an AppSettings holding that type's own defaults, which then replace the
            // values above.
            var settings = JsonSerializer.Deserialize<AppSettings>(json);

            // Null results when the file contains the JSON literal null; the current values are
            // then kept.
            if (settings is null)
                return;

            ShutdownDeviceOnDisconnectEnabled = settings.ShutdownDeviceOnDisconnectEnabled;
            ColorWidgetsByProductEnabled = settings.ColorWidgetsByProductEnabled;
            ShowAllCommunicationEnabled = settings.ShowAllCommunicationEnabled;
            TerminalLineBufferSize = settings.TerminalLineBufferSize;
            FilterEmptySSIDsOnScanEnabled = settings.FilterEmptySSIDsOnScanEnabled;
            FilterEmptyNamesOnScanEnabled = settings.FilterEmptyNamesOnScanEnabled;
            TrimDoubleQuotesOnIncomingDataEnabled = settings.TrimDoubleQuotesOnIncomingDataEnabled;
        }
        catch (Exception)
        {
        }
    }
}
