using Microsoft.Extensions.DependencyInjection;

namespace scenter2.Services
{
	public class SnackbarService
	{
		/// <summary>
		/// Created on first use and shared app-wide; the private constructor means every caller
		/// goes through Instance.
		/// </summary>
		private static readonly Lazy<SnackbarService> _instance = new(() => new SnackbarService());
		public static SnackbarService Instance => _instance.Value;

		public event Action<string>? OnMessage;
		private SnackbarService()
		{
		}

		// shown by the right side bar's snackbar (SnackbarViewModel listens to INotificationService and dispatches to the UI)
		public void ShowMessage(string message)
		{
			// Direct subscribers get the message first. The notification service then carries it
			// to the snackbar.
			OnMessage?.Invoke(message);
			App.Services.GetRequiredService<INotificationService>().Publish(new Notice(message, "", NoticeSeverity.Info));
		}
	}
}
