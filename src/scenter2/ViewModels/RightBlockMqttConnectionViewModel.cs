/*
 * Mirrors a product's MQTT connection and topic sessions into bindable state for a side panel. The
 * feature's Current connection is tracked and swapped, and its address, port, keep-alive and
 * connected flag are copied into observable properties. The feature's topic sessions are mirrored
 * into one item view model each. Updates raised by the connection or the session collection go
 * through the dispatcher service, and Dispose detaches every handler that is still attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Features;
using scenter2.Models;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class RightBlockMqttConnectionViewModel : ObservableObject, IDisposable
{
    private readonly ProductViewModel _product;
    private readonly MqttConnectionFeature _feature;
    private readonly IDispatcherService _dispatcher;
    
    private MqttConnection? _conn;

    public ObservableCollection<MqttTopicSessionItemViewModel> Topics { get; } = new();
    /// <summary>
    /// Keyed by source session, so a removal can find and drop the matching item from Topics.
    /// </summary>
    private readonly Dictionary<MqttTopicSession, MqttTopicSessionItemViewModel> _sessionMap = new();
    private INotifyCollectionChanged? _sessionsNcc;
    
    [ObservableProperty] private string remoteAddress = "N/A";
    [ObservableProperty] private int remotePort;
    [ObservableProperty] private int keepAlive;
    [ObservableProperty] private bool isConnected;
    
    public int TopicCount => Topics.Count;
    public bool IsValid => _product.HasWifi;

    public RightBlockMqttConnectionViewModel(ProductViewModel product, IDispatcherService dispatcher)
    {
        _product = product;
        _dispatcher = dispatcher;

        _feature = _product.GetFeature<MqttConnectionFeature>();

        DisconnectMqttAsyncCommand = new AsyncRelayCommand(DisconnectMqttAsync);

        _product.PropertyChanged += OnProductChanged;
        _feature.PropertyChanged += OnFeaturePropertyChanged;

        // Both calls read the feature's present state, so a panel created after connecting starts
        // filled in.
        SwapConnection(_feature.Current);
        SeedSessionsAndSubscribe(_feature.TopicSessions);
    }
    private void OnProductChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ProductViewModel.HasWifi)) OnPropertyChanged(nameof(IsValid));
    }

    private void OnFeaturePropertyChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(MqttConnectionFeature.Current))
        {
            SwapConnection(_feature.Current);
            return;
        }

        // These two names refresh synchronously from the tracked connection, without going through
        // the dispatcher.
        if (e.PropertyName == nameof(MqttConnectionFeature.IsConnected) ||
            e.PropertyName == nameof(MqttConnectionFeature.RemoteAddress))
        {
            UpdateFromConnection(_conn);
        }
    }

    private void SeedSessionsAndSubscribe(ReadOnlyObservableCollection<MqttTopicSession> source)
    {
        Topics.Clear();
        _sessionMap.Clear();

        foreach (var s in source)
        {
            var vm = new MqttTopicSessionItemViewModel(s);
            _sessionMap[s] = vm;
            Topics.Add(vm);
        }
        OnPropertyChanged(nameof(TopicCount));

        // Detaching the previous collection first means a re-seed never leaves two handlers
        // attached.
        if (_sessionsNcc is not null) _sessionsNcc.CollectionChanged -= OnFeatureSessionsChanged;
        if (source is INotifyCollectionChanged ncc)
        {
            _sessionsNcc = ncc;
            _sessionsNcc.CollectionChanged += OnFeatureSessionsChanged;
        }
        else _sessionsNcc = null;
    }

    private void OnFeatureSessionsChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // The event args are captured and handled later in the queued action, which is the only
        // place Topics and the map change here.
        _dispatcher.Enqueue(() =>
        {
            // A reset drops every item without re-reading the source.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _sessionMap.Clear();
                Topics.Clear();
            }
            else
            {
                // Removals run before additions, so replacing session A with B removes A's item
                // and appends one for B. New items always go at the end of Topics.
                if (e.OldItems is not null)
                    foreach (MqttTopicSession source in e.OldItems)
                        if (_sessionMap.Remove(source, out var vm))
                            Topics.Remove(vm);

                if (e.NewItems is not null)
                    foreach (MqttTopicSession source in e.NewItems)
                    {
                        var vm = new MqttTopicSessionItemViewModel(source);
                        _sessionMap[source] = vm;
                        Topics.Add(vm);
                    }
            }
            OnPropertyChanged(nameof(TopicCount));
        });
    }

    private void SwapConnection(MqttConnection? next)
    {
        // Detaching first stops the old connection from pushing updates after the swap.
        if (_conn is not null) _conn.PropertyChanged -= OnConnectionChanged;
        _conn = next;
        if (_conn is not null) _conn.PropertyChanged += OnConnectionChanged;
        UpdateFromConnection(_conn);
    }

    private void OnConnectionChanged(object? sender, PropertyChangedEventArgs e)
    {
        // The queued action reads _conn when it runs, not the sender, so a late event from a
        // swapped-out connection refreshes from the current one.
        _dispatcher.Enqueue(() => UpdateFromConnection(_conn));
    }

    private void UpdateFromConnection(MqttConnection? conn)
    {
        // With no connection, the fields fall back to their starting values: "N/A", port 0,
        // keep-alive 0, disconnected.
        if (conn is null)
        {
            RemoteAddress = "N/A"; RemotePort = 0; KeepAlive = 0; IsConnected = false;
            return;
        }
        RemoteAddress = conn.RemoteAddress;
        RemotePort    = conn.RemotePort;
        KeepAlive     = conn.KeepAlive;
        IsConnected   = conn.IsConnected;
    }

    [RelayCommand] private void OpenMqttWidget()
        => _product.EnsureWidget(WidgetKind.MqttConnection);

    /// <summary>
    /// Created in the constructor around DisconnectMqttAsync, which passes straight through to the
    /// feature.
    /// </summary>
    public IAsyncRelayCommand DisconnectMqttAsyncCommand { get; }
    public Task DisconnectMqttAsync() => _feature.DisconnectAsync();

    public void Dispose()
    {
        _product.PropertyChanged -= OnProductChanged;
        _feature.PropertyChanged -= OnFeaturePropertyChanged;

        if (_sessionsNcc is not null) _sessionsNcc.CollectionChanged -= OnFeatureSessionsChanged;
        if (_conn is not null) _conn.PropertyChanged -= OnConnectionChanged;
    }
}
