/*
 * Creates the main window, shows MainPage inside a Frame and styles the window's title bar. The
 * constructor gets the AppWindow for this window through its native handle and window id.
 * CustomizeTitleBar then sets the title and the colors from application resources.
 */
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace scenter2
{
    public sealed class MainWindow : Window
    {

        /// <summary>
        /// Set in the constructor before CustomizeTitleBar runs, which depends on it.
        /// </summary>
        private AppWindow _appWindow;

        public MainWindow()
        {
            var frame = new Microsoft.UI.Xaml.Controls.Frame();
            frame.Navigate(typeof(MainPage));
            Content = frame; // ⭐ Your XAML page is rendered here

            // Goes from the window handle to a WindowId to an AppWindow, because the title bar
            // colors can only be reached through AppWindow.
            var hwnd = WindowNative.GetWindowHandle(this);
            var id = Win32Interop.GetWindowIdFromWindow(hwnd);
            _appWindow = AppWindow.GetFromWindowId(id);

            CustomizeTitleBar();
        }
        private void CustomizeTitleBar()
        {
            _appWindow.Title = "u-calnetra s-center 2";
            // Each key read below must exist in the application resources and hold a
            // Windows.UI.Color, or the cast throws and the window is never constructed.
            AppWindowTitleBar titleBar = _appWindow.TitleBar;

            // Use your theme resources
            titleBar.BackgroundColor = (Windows.UI.Color)Application.Current.Resources["ubx-hero-fg"];
            titleBar.ForegroundColor = (Windows.UI.Color)Application.Current.Resources["primitive-800"];

            titleBar.InactiveBackgroundColor = (Windows.UI.Color)Application.Current.Resources["primitive-300"];
            titleBar.InactiveForegroundColor = (Windows.UI.Color)Application.Current.Resources["primitive-100"];

            titleBar.ButtonBackgroundColor = (Windows.UI.Color)Application.Current.Resources["ubx-hero-fg"];
            titleBar.ButtonForegroundColor = (Windows.UI.Color)Application.Current.Resources["primitive-800"];

            titleBar.ButtonHoverBackgroundColor = (Windows.UI.Color)Application.Current.Resources["primitive-100"];
            titleBar.ButtonHoverForegroundColor = (Windows.UI.Color)Application.Current.Resources["primitive-800"];


            titleBar.IconShowOptions = IconShowOptions.HideIconAndSystemMenu;


        }
    }
}
