/*
 * Socket connections panel that keeps Connections, a list of item view models, in step with the
 * SocketConnectionsFeature's Sessions collection. The constructor wraps each existing session,
 * then listens for collection changes and applies them on the dispatcher queue. _map pairs each
 * session with its wrapper so a removal finds the right item. HasConnections follows the count of
 * Connections, and IsValid follows the product's HasWifi.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Services;

namespace scenter2.ViewModels
{
    public sealed partial class RightBlockSocketConnectionsViewModel : ObservableObject, IDisposable
    {
        private readonly ProductViewModel _product;
        private readonly SocketConnectionsFeature _feature;
        private readonly IDispatcherService _dispatcher;

        public bool HasConnections => Connections.Count > 0;
        public bool IsValid => _product.HasWifi;

        public ObservableCollection<SocketConnectionItemViewModel> Connections { get; } = new();

        private INotifyCollectionChanged _sessionsNcc;
        /// <summary>
        /// Lets a removed session be matched to the wrapper built for it, since Connections holds
        /// wrappers, not sessions.
        /// </summary>
        private readonly Dictionary<SocketConnectionSession, SocketConnectionItemViewModel> _map = new();

        public RightBlockSocketConnectionsViewModel(ProductViewModel product, IDispatcherService dispatcher)
        {          
            _product = product;
            _dispatcher = dispatcher;

            _feature = _product.GetFeature<SocketConnectionsFeature>();

            _product.PropertyChanged += OnProductChanged;
            Connections.CollectionChanged += (_, __) => OnPropertyChanged(nameof(HasConnections));

            SeedSessionsAndSubscribe(_feature.Sessions);
        }

        /// <summary>
        /// Rebuilds both stores from the source, then moves the change subscription. Detaching from
        /// any earlier collection first keeps a single handler attached.
        /// </summary>
        private void SeedSessionsAndSubscribe(ReadOnlyObservableCollection<SocketConnectionSession> source)
        {
            _map.Clear();
            Connections.Clear();

            foreach (var s in source)
            {
                var vm = new SocketConnectionItemViewModel(s);
                _map[s] = vm;
                Connections.Add(vm);
            }

            OnPropertyChanged(nameof(HasConnections));

            if (_sessionsNcc is not null)
                _sessionsNcc.CollectionChanged -= OnSessionsChanged;

            // The cast reaches CollectionChanged, which ReadOnlyObservableCollection exposes
            // publicly only through INotifyCollectionChanged.
            _sessionsNcc = source as INotifyCollectionChanged;
            if (_sessionsNcc is not null)
                _sessionsNcc.CollectionChanged += OnSessionsChanged;
        }

        /// <summary>
        /// The event args are captured and applied later on the dispatcher queue, so Connections
        /// and _map change there rather than on the thread that raised the event.
        /// </summary>
        private void OnSessionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Marshal to UI thread
            _dispatcher.Enqueue(() =>
            {
                switch (e.Action)
                {
                    // Reset carries no item lists, so both stores are cleared outright.
                    case NotifyCollectionChangedAction.Reset:
                        _map.Clear();
                        Connections.Clear();
                        break;

                    default:
                        // Add, Remove, Replace and Move all go through the old items and then the
                        // new ones. For example, replacing session A with B removes A's wrapper
                        // and appends a new wrapper for B at the end.
                        if (e.OldItems is not null)
                        {
                            // Remove returns false for a session that was never mapped, so nothing
                            // is taken out of Connections.
                            foreach (SocketConnectionSession s in e.OldItems)
                                if (_map.Remove(s, out var vm))
                                    Connections.Remove(vm);
                        }
                        if (e.NewItems is not null)
                        {
                            foreach (SocketConnectionSession s in e.NewItems)
                            {
                                var vm = new SocketConnectionItemViewModel(s);
                                _map[s] = vm;
                                Connections.Add(vm);
                            }
                        }
                        break;
                }

                OnPropertyChanged(nameof(HasConnections));
            });
        }

        private void OnProductChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {    
            if (e.PropertyName == nameof(ProductViewModel.HasWifi))
                OnPropertyChanged(nameof(IsValid));
        }    
        
        [RelayCommand] private void OpenConnectionsWidget() => _product.EnsureWidget(WidgetKind.SocketConnections);
        #region IDisposable

        public void Dispose()
        {
            _product.PropertyChanged -= OnProductChanged;
            if (_sessionsNcc is not null)
                _sessionsNcc.CollectionChanged -= OnSessionsChanged;
        }

        #endregion
    }
}
