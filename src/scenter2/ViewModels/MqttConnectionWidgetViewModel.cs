/*
 * Shows one product's MQTT connection and mirrors the feature's TopicSessions into Sessions, with
 * one disposable wrapper per session. Session adds and removals are marshalled through the
 * dispatcher before Sessions changes. The feature's IsConnected and RemoteAddress changes are
 * relayed along with the derived IsNotConnectedAndNotEditMode flag. The commands hand connecting,
 * topic adding and disconnecting to the feature. The edit-mode and input fields hold only the
 * topic form state. Dispose detaches both subscriptions and disposes the wrappers.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using scenter2.Features;
using scenter2.Services;
using scenter2.Views.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace scenter2.ViewModels
{
    /// <summary>Floating window for a product's MQTT topic sessions (AT+MQTTC).</summary>
    public sealed partial class MqttConnectionWidgetViewModel : WidgetViewModel, IDisposable
    {
        readonly IDispatcherService _dispatcher;
        public override Enums.WidgetKind Kind => Enums.WidgetKind.MqttConnection;
        public MqttConnectionWidgetViewModel(
         ProductViewModel product,
         MqttConnectionFeature feature, IDispatcherService dispatcher)
            : base(product)
        {
            this._dispatcher = dispatcher;
            _feature = feature;

            AddMqttConnectionDialogCommand = new AsyncRelayCommand(AddMqttConnectionDialogAsync);

            AddMqttTopicCommand = new AsyncRelayCommand(AddMqttTopicAsync);
            // Binds straight to the feature's method, with no checks of its own.
            DisconnectCommand = new AsyncRelayCommand(_feature.DisconnectAsync);
            // Edit mode only shows or hides the topic form; the attribute on isEditMode also
            // raises IsNotConnectedAndNotEditMode.
            EnableAddMqttTopicCommand = new RelayCommand(() => { IsEditMode = true; });
            DisableAddMqttTopicCommand = new RelayCommand(() => { IsEditMode = false; });

            _feature.PropertyChanged += OnFeaturePropertyChanged;

            // mirror the feature's sessions (it owns add/remove)
            if (_feature.TopicSessions is INotifyCollectionChanged ncc)
            {
                _sessionsNcc = ncc;
                _sessionsNcc.CollectionChanged += OnSessionsChanged;
            }
            // Sessions already present are wrapped synchronously here; later changes arrive
            // through OnSessionsChanged on the dispatcher.
            foreach (var s in _feature.TopicSessions)
                AttachSession(s);
            X = 30;
            Y = 50;
            Width = 900;
            Height = 700;
            Title = "MQTT";
        }

        public override string WidgetLabel
          => Product is null ? "No product" : $"MQTT - {Product.LabeledName} - {Product.Name} ({Product.PortName})";

        #region Route to features
        public bool IsConnected => _feature.IsConnected;
        public string RemoteAddress => _feature.RemoteAddress;

        public IRelayCommand AddMqttConnectionDialogCommand { get; }
        public IAsyncRelayCommand AddMqttTopicCommand { get; }
        public IAsyncRelayCommand DisconnectCommand { get; }

        public IRelayCommand EnableAddMqttTopicCommand { get; }
        public IRelayCommand DisableAddMqttTopicCommand { get; }
        #endregion

        private readonly MqttConnectionFeature _feature;
        public ObservableCollection<MqttTopicSessionItemViewModel> Sessions { get; } = new();

        [ObservableProperty] private bool subscribeEnabled = false;
        [ObservableProperty][NotifyPropertyChangedFor(nameof(IsNotConnectedAndNotEditMode))] private bool isEditMode = false;
        [ObservableProperty] private string newTopic = "";
        /// <summary>
        /// True only when the feature is disconnected and no topic is being edited.
        /// </summary>
        public bool IsNotConnectedAndNotEditMode => !IsConnected && !IsEditMode;

        private INotifyCollectionChanged? _sessionsNcc;

        /// <summary>
        /// Either property raises all three notifications, because the derived flag depends on
        /// IsConnected.
        /// </summary>
        private void OnFeaturePropertyChanged(object? s, PropertyChangedEventArgs e)
        {
            if (e.PropertyName is nameof(MqttConnectionFeature.IsConnected)
                              or nameof(MqttConnectionFeature.RemoteAddress))
            {
                OnPropertyChanged(nameof(IsConnected));
                OnPropertyChanged(nameof(RemoteAddress));
                OnPropertyChanged(nameof(IsNotConnectedAndNotEditMode));
            }
        }

        private void OnSessionsChanged(object? s, NotifyCollectionChangedEventArgs e)
        {
            // Sessions is only touched inside the dispatched callback. Removals run before
            // additions, so a Replace drops the old wrapper before adding the new one.
            _dispatcher.Enqueue(() =>
            {
                if (e.OldItems is not null)
                    foreach (var o in e.OldItems.OfType<MqttTopicSession>()) DetachSession(o);
                if (e.NewItems is not null)
                    foreach (var o in e.NewItems.OfType<MqttTopicSession>()) AttachSession(o);
            });
        }

        private void AttachSession(MqttTopicSession s)
            => Sessions.Add(new MqttTopicSessionItemViewModel(s));

        /// <summary>
        /// Matches by ==, disposes the wrapper and then removes it; a session with no wrapper is
        /// ignored.
        /// </summary>
        private void DetachSession(MqttTopicSession s)
        {
            var item = Sessions.FirstOrDefault(x => x.Session == s);
            item?.Dispose();
            if (item is not null) Sessions.Remove(item);
        }

        /// <summary>
        /// A blank or whitespace topic only shows a snackbar. The form is reset after AddTopicAsync
        /// returns, so if it throws, the typed topic and subscribe choice are kept.
        /// </summary>
        private async Task AddMqttTopicAsync()
        {
            if (string.IsNullOrWhiteSpace(NewTopic) || NewTopic.Length < 1)
            {
                SnackbarService.Instance.ShowMessage("Please enter a topic.");
                return;
            }
            // VM stays thin; the feature owns the at+mqttc flow and populates TopicSessions.
            await _feature.AddTopicAsync(NewTopic, SubscribeEnabled);
            IsEditMode = false;
            NewTopic = "";
            SubscribeEnabled = false;
        }

        #region Dialog Logic Controls
        /// <summary>
        /// Only a Primary result is acted on. A form that fails validation shows "Invalid
        /// settings." and never reaches ConnectAsync.
        /// </summary>
        private async Task AddMqttConnectionDialogAsync()
        {
            var xamlRoot = App.MainWindow.Content.XamlRoot;
            ContentDialogService dialog_service = new ContentDialogService();
            var dialog = new AddMqttConnectionDialog();

            var result = await dialog_service.ShowDialogAsync(xamlRoot, dialog);
            if (result == ContentDialogResult.Primary)
            {
                AddMqttConnectionViewModel formViewModel = dialog.FormViewModel;
                if (!formViewModel.Validate(out var validationError))
                {
                    SnackbarService.Instance.ShowMessage("Invalid settings.");
                    return;
                }
                await _feature.ConnectAsync(formViewModel.ToModel());
            }
        }
        #endregion

        public void Dispose()
        {
            _feature.PropertyChanged -= OnFeaturePropertyChanged;
            if (_sessionsNcc is not null) _sessionsNcc.CollectionChanged -= OnSessionsChanged;

            // Wrappers are disposed from a copy and then the list is cleared, so no wrapper is
            // left subscribed after the widget goes away.
            foreach (var vm in Sessions.ToList()) vm.Dispose();
            Sessions.Clear();
            // Do NOT close sessions here — widget close must not disconnect. Features own lifetime.
        }
    }
}
