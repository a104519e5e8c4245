/*
 * Describes one product menu entry: its type, label, icon glyph and colour, and the command it
 * runs. Its enabled state comes from a replaceable delegate, and callers must raise its change
 * notification when that state changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Enums;

namespace scenter2.ViewModels
{
	public class ProductMenuItemViewModel : ObservableObject
	{
		private Func<bool>? _isEnabledEvaluator;

		public MenuItemType ItemType { get; set; }
		public string? Label { get; set; }
		public string Glyph { get; set; } = "";
		public Windows.UI.Color IconColor { get; set; } = Microsoft.UI.Colors.WhiteSmoke;
		public System.Windows.Input.ICommand? Command { get; set; }

		/// <summary>
		/// Raises the IsEnabled change immediately so bindings re-read it. Until an evaluator is
		/// set, IsEnabled is true.
		/// </summary>
		public void SetIsEnabledEvaluator(Func<bool> evaluator)
		{
			_isEnabledEvaluator = evaluator;
			OnPropertyChanged(nameof(IsEnabled));
		}

		// Read-only binding only invokes the delegate.
		public bool IsEnabled => _isEnabledEvaluator?.Invoke() ?? true;

		// Call this when something external changes to push IsEnabled changes
		public void RaiseIsEnabledChanged() => OnPropertyChanged(nameof(IsEnabled));
	}
}
