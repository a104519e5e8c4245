/*
 * Loads the help tab's layout and supplies the click handler its hyperlinks use.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Windows.System;

namespace scenter2.Views.Tabs
{
    /// <summary>
    /// Help tab; its hyperlinks open through the system launcher.
    /// </summary>
    public sealed partial class HelpTabView : UserControl
    {
        public HelpTabView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler is async void because it is an event handler, and the launcher's success
        /// flag is discarded.
        /// </summary>
        private async void Hyperlink_Click(Hyperlink sender, HyperlinkClickEventArgs args)
        {
            var uri = sender.NavigateUri;
            // A link with no NavigateUri does nothing when clicked.
            if (uri != null)
                await Launcher.LaunchUriAsync(uri);
        }
    }
}
