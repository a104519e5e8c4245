/*
 * Shows one product's socket connections and keeps Connections in step with the feature's Sessions
 * collection. It adds one item view model per session already present, then follows change events:
 * an Add appends new items, a Remove drops the item whose Session is the same object, and a Reset
 * empties the list. Other kinds of change leave Connections as it is. The add command opens a
 * dialog, validates its form and, depending on the model, connects to a remote endpoint or starts
 * a listener.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Controls;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Services;
using scenter2.Views.Controls;

namespace scenter2.ViewModels;

public sealed partial class SocketConnectionsWidgetViewModel : WidgetViewModel
{
    private readonly SocketConnectionsFeature _feature;

    public override WidgetKind Kind => WidgetKind.SocketConnections;

    public override string WidgetLabel 
    {
        get 
        {
            // With no product, the label falls back to "---".
            if (Product == null)
            {
                return "---";
            }
            else
            {
                return $"Socket connections - {Product.LabeledName} - {Product.Name} ({Product.PortName})";
            }
        }
    }

    public IAsyncRelayCommand ShowAddSocketDialogCommand { get; }

    public ObservableCollection<SocketConnectionItemViewModel> Connections { get; } = [];

    public SocketConnectionsWidgetViewModel(
        ProductViewModel product,
        SocketConnectionsFeature feature)
        : base(product)
    {
        _feature = feature;
        ShowAddSocketDialogCommand = new AsyncRelayCommand(ShowAddSocketDialogAsync);

        // Existing sessions are copied in before the handler is attached, so sessions already
        // present do not depend on events.
        foreach (var session in _feature.Sessions)
        {
            Connections.Add(new SocketConnectionItemViewModel(session));
        }

        ((INotifyCollectionChanged)_feature.Sessions).CollectionChanged += (_, e) =>
        {
            if (e.Action == NotifyCollectionChangedAction.Add &&
                e.NewItems != null)
            {
                foreach (SocketConnectionSession session in e.NewItems)
                {
                    Connections.Add(new SocketConnectionItemViewModel(session));
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove &&
                e.OldItems != null)
            {
                foreach (SocketConnectionSession session in e.OldItems)
                {
                    // Sessions are matched by reference; if no item matches, the removal is
                    // ignored.
                    var vm = Connections.FirstOrDefault(x => x.Session == session);
                    if (vm != null)
                    {
                        Connections.Remove(vm);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Reset empties the list and does not re-read Sessions, so any remaining sessions
                // get items only through later Add events.
                Connections.Clear();
            }
        };

        // Initial position and size of the widget.
        X = 130;
        Y = 150;
        Width = 800;
        Height = 700;
    }

    private async Task ShowAddSocketDialogAsync()
    {
        var xamlRoot = App.MainWindow.Content.XamlRoot;
        var dialogService = new ContentDialogService();
        var dialog = new AddSocketConnectionDialog();

        var result = await dialogService.ShowDialogAsync(xamlRoot, dialog);

        // Any result other than the primary button leaves the connections unchanged.
        if (result != ContentDialogResult.Primary)
        {
            return;
        }

        var input = dialog.FormViewModel;
        // The validation message is discarded and only a generic snackbar is shown.
        if (!input.Validate(out _))
        {
            SnackbarService.Instance.ShowMessage("Failed to validate");
            return;
        }

        var connection = input.ToModel();

        // IsClient chooses between an outgoing connection and a listening socket.
        if (connection.IsClient)
        {
            await _feature.ConnectToRemoteAsync(connection);
        }
        else
        {
            await _feature.StartListenerAsync(connection);
        }
    }
}
