/*
 * Presents a communication log as a terminal widget: the feature's lines and display text are
 * exposed for binding, and commands typed in the view are sent through the same feature. Before
 * each send the view is asked to scroll to the end. DisplayText changes on the feature are
 * re-raised here, while line changes reach the view through the collection's own notifications.
 * The constructor also sets the widget's default position and size.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.ViewModels
{
    public partial class TerminalWidgetViewModel : WidgetViewModel
    {
        private readonly CommunicationLogFeature _feature;

        public override WidgetKind Kind => WidgetKind.TerminalColored;

        // Parity with the existing TerminalHelper API so the code-behind port is mechanical
        const double MinFont = 8;
        const double MaxFont = 36;

        // Replaces TerminalHelper.scrollToEnd. The xaml.cs reacts by calling
        // ScrollViewer.ChangeViewAsync(0, ExtentHeight, ...).
        public event EventHandler ScrollToEndRequested;

        /// <summary>
        /// Lines and LinesNcc return the same collection object, typed differently for different
        /// consumers.
        /// </summary>
        public ReadOnlyObservableCollection<CommunicationLine> Lines => _feature.Lines;

        // CommunicationLogFeature already exposes the raw INCC. 
        public INotifyCollectionChanged LinesNcc => _feature.Lines;
        public string DisplayText => _feature.DisplayText;

        public override string WidgetLabel => $"Terminal - {Product.LabeledName} - {Product.Name} ({Product.PortName})";

        public IRelayCommand<string> OpenAtCommandBrowserWidgetCommand { get; }
        public IRelayCommand<string> SendCommand { get; }
        public IRelayCommand ClearLogsCommand { get; }
       
        /// <summary>
        /// Starts at 12, inside the MinFont..MaxFont range of 8 to 36.
        /// </summary>
        [ObservableProperty]
        private double fontSize = 12;

        public TerminalWidgetViewModel(
            ProductViewModel product,
            CommunicationLogFeature feature)
            : base(product)
        {
            _feature = feature;
            // Only DisplayText is forwarded; other feature property changes are not re-raised.
            _feature.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(CommunicationLogFeature.DisplayText))
                    OnPropertyChanged(nameof(DisplayText));
            };

            // The string parameter is ignored; the command only makes sure an AtManual widget
            // exists on the product.
            OpenAtCommandBrowserWidgetCommand = new RelayCommand<string>(_ =>
            {
                Product.EnsureWidget(WidgetKind.AtManual);
            });

            SendCommand = new AsyncRelayCommand<string>(SendAndScrollAsync);
            ClearLogsCommand = new RelayCommand(_feature.Clear);

            // Default placement and size of a new terminal widget.
            X = 220; Y = 80; Width = 800; Height = 500;
        }

        /// <summary>
        /// The scroll request is raised before the send is awaited, so the view jumps to the end
        /// even if SendAsync throws.
        /// </summary>
        private async Task SendAndScrollAsync(string cmd)
        {
            ScrollToEndRequested?.Invoke(this, EventArgs.Empty);
            await _feature.SendAsync(cmd);
        }

    }
}
