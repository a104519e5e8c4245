/*
 * Code-behind for a page that shows a dice scene in a WebView2 control and routes button clicks to
 * the view model. The DispatcherQueue and a WebView2SceneBridge are created when the page is
 * constructed. On load, the bridge is attached to the CoreWebView2 and then handed to the view
 * model. BabylonView_Loaded separately maps a virtual host to the output Assets folder and
 * navigates to the HTML page.
 */
using System.IO;
using scenter2.Demo.Dice.Bridge;
using Windows.UI.Core;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;
using Microsoft.Web.WebView2.Core;
using scenter2.Demo.Dice.ViewModels;

namespace scenter2.Demo.Dice.Views.Web;

public sealed partial class DiceDemoView : Page
{
    private readonly DispatcherQueue _ui;
    private WebView2SceneBridge _bridge = new();
    private readonly DiceDemoViewModel _vm;

    public DiceDemoView()
    {
        // The constructing thread's dispatcher queue is captured here so OnLoaded can give it to
        // the bridge.
        _ui = DispatcherQueue.GetForCurrentThread();
        this.InitializeComponent();
        _vm = new DiceDemoViewModel();
        this.DataContext = _vm;

        this.Loaded += OnLoaded;
    }
    
    private async void BabylonView_Loaded(object sender, RoutedEventArgs e)
    {
        // Awaiting here makes sure CoreWebView2 exists before its settings and the host mapping
        // are used. Source is set only after the mapping, so the appassets URL can resolve.
        await BabylonView.EnsureCoreWebView2Async();

        // Enable developer tools
        BabylonView.CoreWebView2.Settings.AreDevToolsEnabled = true;

        // Map https://appassets/* -> <output>/Assets/*
        BabylonView.CoreWebView2.SetVirtualHostNameToFolderMapping(
            "appassets",
            Path.Combine(AppContext.BaseDirectory, "Assets"),
            CoreWebView2HostResourceAccessKind.Allow);

        // Point WebView2 at the HTML page
        BabylonView.Source = new Uri("https://appassets/babylon_dice.html");
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        await BabylonView.EnsureCoreWebView2Async();
        // Attach needs a live CoreWebView2, which is why the await comes first.
        _bridge.Attach(BabylonView.CoreWebView2, _ui);

        // Hand the bridge to the view model
        if (DataContext is DiceDemoViewModel vm)
            vm.SetBridge(_bridge);
 }

    private void Start_Click(object sender, RoutedEventArgs e)
    {
        _vm.StartSimulationCommand.Execute(null);
    }

    private async void Stop_Click(object sender, RoutedEventArgs e)
    {
        // Stop is awaited until the command finishes, while Start_Click runs its command without
        // waiting.
        await _vm.StopSimulationCommand.ExecuteAsync(null);
    }

    private void StartScan_Click(object sender, RoutedEventArgs e)
    {
        _vm.StartBackgroundDiscoveryCommand.Execute(null);
    }

    private async void StopScan_Click(object sender, RoutedEventArgs e)
    {
        await _vm.StopBackgroundDiscoveryCommand.ExecuteAsync(null);
 }
}
