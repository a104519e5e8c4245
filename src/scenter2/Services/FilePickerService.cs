/*
 * Opens a single-file picker for .bin and .zip files, owned by the main window, and returns the
 * chosen path or null if the user cancels.
 */
using System;
using System.Threading.Tasks;

namespace scenter2.Services;

public class FilePickerService : IFilePickerService
{
    public async Task<string?> PickFileAsync()
    {
        var picker = new Windows.Storage.Pickers.FileOpenPicker();
        var hWnd = WinRT.Interop.WindowNative.GetWindowHandle(App.MainWindow);
        // A desktop app must give the picker a window handle before it can show it.
        WinRT.Interop.InitializeWithWindow.Initialize(picker, hWnd);
        picker.FileTypeFilter.Add(".bin");
        picker.FileTypeFilter.Add(".zip");

        var file = await picker.PickSingleFileAsync();
        return file?.Path;
    }
}
