/*
 * User control whose code-behind only loads its XAML layout. It adds no logic, state or event
 * handling of its own.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using System.IO.Compression;
using System.Text.Json;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.Pickers;
using WinRT.Interop;

namespace scenter2.Views.Controls
{
    public sealed partial class EditStringDialog : Microsoft.UI.Xaml.Controls.UserControl
    {
        public EditStringDialog()
        {
            InitializeComponent();
        }
    }
}
