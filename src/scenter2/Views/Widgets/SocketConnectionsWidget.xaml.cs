/*
 * Creates a user control whose XAML markup binds to a view model passed in through the
 * constructor.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Markup;
using scenter2.ViewModels;
using System.Reflection.Metadata;
using Windows.Foundation;
using Windows.Foundation.Collections;
using WinRT;

namespace scenter2.Views.Widgets;

public sealed partial class SocketConnectionsWidget : UserControl
{
    
    public SocketConnectionsWidget( SocketConnectionsWidgetViewModel vm)
    {
        InitializeComponent();
        // Bindings in the markup that name no explicit source resolve against this view model.
        this.DataContext = vm;
    }
}
