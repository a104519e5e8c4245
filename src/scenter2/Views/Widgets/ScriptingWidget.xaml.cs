/*
 * Builds the Scripting widget's view and binds it to the view model passed in.
 */
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets
{
    public sealed partial class ScriptingWidget : UserControl
    {
        public ScriptingWidget(ScriptingWidgetViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
