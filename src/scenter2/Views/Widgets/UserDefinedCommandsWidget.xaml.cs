/*
 * Hosts the user-defined commands list, and after a drag reorder passes the list's new item order
 * to the view model.
 */
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets
{
    public sealed partial class UserDefinedCommandsWidget : UserControl
    {
        public UserDefinedCommandsWidget(UserDefinedCommandsWidgetViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void DragItemsCompleted(ListViewBase sender, DragItemsCompletedEventArgs args)
        {
            if (DataContext is UserDefinedCommandsWidgetViewModel vm)
            {
                // Reads the order after the drop; an item that is not a command item view model
                // makes the cast throw.
                var items = sender.Items.Cast<UserDefinedCommandItemViewModel>().ToList();
                vm.ApplyReorder(items);
            }
        }
    }
}
