using Microsoft.UI.Dispatching;

namespace scenter2.Services
{
	public class SnackbarService
	{
		private static readonly Lazy<SnackbarService> _instance = new(() => new SnackbarService());
		public static SnackbarService Instance => _instance.Value;

		public event Action<string>? OnMessage;
		private readonly DispatcherQueue _dispatcherQueue;
		private SnackbarService()
		{
			_dispatcherQueue = DispatcherQueue.GetForCurrentThread();
		}

		public void ShowMessage(string message)
		{
			_dispatcherQueue.TryEnqueue(() => OnMessage?.Invoke(message));
		}
	}
}
