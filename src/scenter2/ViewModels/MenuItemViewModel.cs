/*
 * View model for one menu entry. It carries a display name, a tag, three optional commands and a
 * selection flag. It also exposes a tap command: when the background is tapped, the tapped entry's
 * product becomes the selected product of the current workspace.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using scenter2.Models;

namespace scenter2.ViewModels
{
    public partial class MenuItemViewModel : ObservableObject
    {
        /// <summary>
        /// Bound to a tap on the item's background. The item it acts on is found from the tapped
        /// element, not from this instance.
        /// </summary>
        public IRelayCommand<TappedRoutedEventArgs> BackgroundTappedCommand { get; }

        [ObservableProperty]
        private bool isSelected;

        public string DisplayName { get; set; }
        public object? Tag { get; set; }
        public IRelayCommand? Command1 { get; set; }
        public IRelayCommand? Command2 { get; set; }
        public IRelayCommand? Command3 { get; set; }

        public MenuItemViewModel()
        {
            BackgroundTappedCommand = new RelayCommand<TappedRoutedEventArgs>(OnBackgroundTapped);
        }

        private void OnBackgroundTapped(TappedRoutedEventArgs args)
        {
            // The tap may start on a nested element, so the walk begins from the original source
            // rather than the sender.
            if (args.OriginalSource is not FrameworkElement fe)
                return;

            // The nearest Grid at or above the tapped element gives the item whose DataContext is
            // read. If the source is itself a Grid, that Grid is used.
            var clickedGrid = FindAncestor<Grid>(fe);
            if (clickedGrid == null)
                return;

            if (clickedGrid.DataContext is not MenuItemViewModel vm)
                return;

            // Only entries tagged with a ProductViewModel select anything. Other tags make the tap
            // do nothing.
            if (vm.Tag is not ProductViewModel pvm)
                return;

            var mgr = App.Services.GetRequiredService<WorkspaceManagerViewModel>();

            // If no workspace is selected, the tap is ignored.
            if (mgr.SelectedWorkspace is not null)
                mgr.SelectedWorkspace.SelectedProduct = pvm;
        }

        /// <summary>
        /// Returns current itself if it is already a T. Otherwise it climbs the visual tree until a
        /// T is found or the parent is null, in which case it returns null.
        /// </summary>
        private T? FindAncestor<T>(DependencyObject? current)
            where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T match)
                    return match;

                current = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetParent(current);
            }

            return null;
        }
    }
}
