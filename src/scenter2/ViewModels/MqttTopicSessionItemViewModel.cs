/*
 * Wraps one MQTT topic session for display, passing its name, subscription state and
 * incoming/outgoing line collections straight through from the session. It exposes commands for
 * expand/collapse, publish, subscribe, unsubscribe, remove and clear, and each one forwards to the
 * session. Publishing is driven by the payload text: changes to it re-evaluate whether the publish
 * command can run. It listens for property changes on the session's topic and re-raises them as
 * TopicName or Subscribed changes. Dispose must be called to detach that handler.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Features;
using scenter2.Helpers;
using Microsoft.UI.Xaml.Input;

namespace scenter2.ViewModels;

public sealed partial class MqttTopicSessionItemViewModel : ObservableObject, IDisposable
{
	public MqttTopicSession Session { get; }
	public string TopicName => Session.TopicName;
	public bool Subscribed => Session.Subscribed;
	public ReadOnlyObservableCollection<Line> Incoming => Session.IncomingLines;
	public ReadOnlyObservableCollection<Line> Outgoing => Session.OutgoingLines;

	[ObservableProperty] private bool isExpanded = false;

	public IRelayCommand ToggleExpandCommand { get; }
	public IAsyncRelayCommand PublishCommand { get; }
	public IAsyncRelayCommand PublishOnEnterCommand { get; }
	public IAsyncRelayCommand SubscribeCommand { get; }
	public IAsyncRelayCommand UnsubscribeCommand { get; }
	public IAsyncRelayCommand RemoveCommand { get; }
	public IRelayCommand ClearCommand { get; }

	[ObservableProperty] private string publishPayload;
	/// <summary>
	/// Whitespace-only text counts as empty, so "   " keeps the publish command disabled.
	/// </summary>
	private bool CanPublish() => !string.IsNullOrWhiteSpace(PublishPayload);

	/// <summary>
	/// Without this notification, a bound button would keep the enabled state it had before the
	/// text changed.
	/// </summary>
	partial void OnPublishPayloadChanged(string oldValue, string newValue)
		=> PublishCommand.NotifyCanExecuteChanged();

	private async Task PublishAsync()
	{
		// The trimmed text is what gets sent, so "  on " is published as "on".
		var payload = PublishPayload?.Trim();
		if (string.IsNullOrEmpty(payload))
			return;

		// If the session's publish throws, the lines below are skipped and the payload stays in
		// the box.
		await Session.PublishAsync(payload);
		PublishPayload = "";             // clear on success
		PublishCommand.NotifyCanExecuteChanged();
	}

	private readonly INotifyPropertyChanged? _topicNpp;

	public MqttTopicSessionItemViewModel(MqttTopicSession session)
	{
		Session = session ?? throw new ArgumentNullException(nameof(session));

		ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
		PublishCommand   = new AsyncRelayCommand(PublishAsync, CanPublish);
		SubscribeCommand   = new AsyncRelayCommand(() => Session.SubscribeAsync());
		UnsubscribeCommand = new AsyncRelayCommand(() => Session.UnsubscribeAsync());
		RemoveCommand = new AsyncRelayCommand(() => Session.RemoveAsync());
		ClearCommand = new RelayCommand(() => Session.ClearLogs());
		// Publishes the untrimmed payload and bypasses CanPublish. Any key other than Enter is
		// left unhandled so normal typing still reaches the text box.
		PublishOnEnterCommand = new AsyncRelayCommand<KeyRoutedEventArgs>(async e =>
		{
			if (e is null || e.Key != Windows.System.VirtualKey.Enter)
				return;

			if (!string.IsNullOrWhiteSpace(PublishPayload))
			{
				await Session.PublishAsync(PublishPayload);
				PublishPayload = string.Empty;
			}

			e.Handled = true; // stop default newline / form submit
		});

		// Subscribes only when the topic raises change notifications. Otherwise TopicName and
		// Subscribed are never re-announced after construction.
		if (Session.Topic is INotifyPropertyChanged npp)
		{
			_topicNpp = npp;
			_topicNpp.PropertyChanged += OnTopicChanged;
		}
	}

	private void OnTopicChanged(object? s, PropertyChangedEventArgs e)
	{
		// The names compared are "Topic" and "Subscribed" as raised by the topic object. Any other
		// property change is ignored.
		if (e.PropertyName == nameof(Session.Topic))
			OnPropertyChanged(nameof(TopicName));
		else if (e.PropertyName == nameof(Session.Subscribed))
			OnPropertyChanged(nameof(Subscribed));
	}

	public void Dispose()
	{
		if (_topicNpp != null)
			_topicNpp.PropertyChanged -= OnTopicChanged;
	}
}
