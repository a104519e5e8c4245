/*
 * Shows the view model's log lines in an ItemsRepeater inside a ScrollViewer and keeps the newest
 * line in view while the user stays at the bottom. _stickToBottom is recomputed on every scroll
 * and read whenever lines are added or the last row is prepared. The actual scroll is queued on
 * the dispatcher. Keyboard accelerators and Ctrl key combinations change the view model's font
 * size within 8 to 36, with 12 as the reset value. Double-tapping a row copies its text.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using scenter2.ViewModels;
using scenter2.Models;
using Windows.ApplicationModel.DataTransfer;
using Microsoft.UI.Dispatching;
using VirtualKey = Windows.System.VirtualKey;
using VirtualKeyModifiers = Windows.System.VirtualKeyModifiers;
using System.Collections.Specialized;
using Windows.Foundation;
using scenter2.Features;
using System;
using System.Linq;

namespace scenter2.Views.Widgets;

public sealed partial class DebugLogWidget : UserControl
{
    /// <summary>
    /// Slack in scroll units, so a small rounding gap at the end still counts as being at the
    /// bottom.
    /// </summary>
    private const double BottomTolerance = 2.0;
    /// <summary>
    /// Casts on every access, so a DataContext of another type throws InvalidCastException.
    /// </summary>
    private DebugLogWidgetViewModel VM => (DebugLogWidgetViewModel)DataContext;
    /// <summary>
    /// Starts true so the first lines scroll into view before any ViewChanged event has fired.
    /// </summary>
    private bool _stickToBottom = true;

    public DebugLogWidget(DebugLogWidgetViewModel vm)
    {
        InitializeComponent();
        DataContext = vm;
        // Lets appended or reset lines trigger the auto-scroll.
        vm.Lines.CollectionChanged += OnLinesCollectionChanged;
    }

    private void WidgetRoot_GotFocus(object sender, RoutedEventArgs e) { }
    private void WidgetRoot_LostFocus(object sender, RoutedEventArgs e) { }

    private void IncreaseFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        // Capped at 36, so repeated presses stop growing the text at that size.
        VM.FontSize = Math.Min(36, VM.FontSize + 1);
        args.Handled = true;
    }

    private void DecreaseFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        // Floored at 8, so the text never shrinks below that size.
        VM.FontSize = Math.Max(8, VM.FontSize - 1);
        args.Handled = true;
    }

    private void ResetFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        // Same reset value as the Ctrl+0 path in Root_KeyDown.
        VM.FontSize = 12;
        args.Handled = true;
    }

    private void Root_KeyDown(object sender, KeyRoutedEventArgs e)
    {
        // The low bit of the returned key-state flags marks the key as held down.
        var ctrlDown = ((long)InputKeyboardSource.GetKeyStateForCurrentThread(VirtualKey.Control) & 1L) == 1L;
        if (!ctrlDown) return;

        // Add and Subtract are the keypad plus and minus keys. Both zero keys reset, using the
        // same limits as the accelerators.
        switch (e.Key)
        {
            case VirtualKey.Add:
                VM.FontSize = Math.Min(36, VM.FontSize + 1);
                e.Handled = true;
                break;
            case VirtualKey.Subtract:
                VM.FontSize = Math.Max(8, VM.FontSize - 1);
                e.Handled = true;
                break;
            case VirtualKey.Number0:
            case VirtualKey.NumberPad0:
                VM.FontSize = 12;
                e.Handled = true;
                break;
        }
    }

    private void LogScrollViewer_ViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
    {
        // For example, with ScrollableHeight 500, offset 498 keeps sticking and 497 stops it.
        // Auto-scroll then stays off until the user scrolls back to the end.
        _stickToBottom = LogScrollViewer.VerticalOffset >= (LogScrollViewer.ScrollableHeight - BottomTolerance);
    }

    private void OnLinesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Only adds and resets scroll. Removals and replacements leave the position alone.
        if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Reset)
        {
            ScrollToBottomIfNeeded();
        }
    }

    // Populate each row with styled segments as elements are prepared
    private void LogRepeater_ElementPrepared(ItemsRepeater sender, ItemsRepeaterElementPreparedEventArgs args)
    {
        if (args.Element is FrameworkElement fe && fe.DataContext is LogLine line)
        {
            // Find the inner TextBlock we named in XAML
            var tb = FindDescendant<TextBlock>(fe, "SegmentTextBlock");
            if (tb != null)
            {
                // The row text is set in code from RowText instead of through a binding.
                tb.Text = RowText(line);
            }
        }

        // Realizing the last row can happen after the Add event has already run, so the scroll is
        // requested again once that row exists.
        if (_stickToBottom && IsLoaded && args.Index == sender.ItemsSourceView.Count - 1)
        {
            ScrollToBottomIfNeeded();
        }
    }

    // Copy row to clipboard on double-click
    private void Row_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
    {
        if (sender is FrameworkElement fe && fe.DataContext is LogLine line)
        {
            var text = RowText(line);
            var pkg = new DataPackage();
            pkg.SetText(text);
            // Replaces whatever the clipboard held with the row's plain text.
            Clipboard.SetContent(pkg);
        }
    }

    // One row: host time, device time, [level][category] (or direction), text
    private static string RowText(LogLine l) => string.Join(" ", new[] { l.HostTimestampText, l.DeviceTimestamp ?? "",
        l.Category is null ? l.Direction : $"[{l.Severity}][{l.Category.Trim()}]", l.Text }.Where(s => s.Length > 0));

    private void ScrollToBottomIfNeeded()
    {
        // Does nothing while the user has scrolled away, or before the control and its named parts
        // are loaded.
        if (!_stickToBottom || !IsLoaded || LogScrollViewer is null || BottomAnchor is null)
            return;

        // Low priority lets pending layout of the new rows run first, so the anchor sits at its
        // final position.
        DispatcherQueue.TryEnqueue(DispatcherQueuePriority.Low, () =>
        {
            try
            {
                // A ratio of 1.0 aligns the anchor with the bottom of the viewport. Skipping
                // animation keeps rapid appends from stacking animations.
                var opts = new BringIntoViewOptions { VerticalAlignmentRatio = 1.0, AnimationDesired = false };
                BottomAnchor.StartBringIntoView(opts);
            }
            catch { /* view not ready yet; safe to ignore */ }
        });
    }

    
    /// <summary>
    /// Depth-first search: each child is checked, then its whole subtree, before the next sibling.
    /// The first element of type T with a matching Name wins. A null root or no match yields null.
    /// </summary>
    private static T? FindDescendant<T>(DependencyObject? root, string name) where T : FrameworkElement
    {
        if (root is null) return null;
        int n = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(root);
        for (int i = 0; i < n; i++)
        {
            var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(root, i);
            if (child is T fe && fe.Name == name) return fe;

            var hit = FindDescendant<T>(child, name);
            if (hit is not null) return hit;
        }
        return null;
    }

    private void PopulateTextBlockFromSegments(TextBlock tb, CommunicationLine line)
    {
        // Clearing first keeps a reused TextBlock from accumulating inlines from earlier lines.
        tb.Inlines.Clear();

        foreach (var segment in line.Segments)
        {
            Inline inline;

            // If it has a help link (or actionable command), render as a Hyperlink.
            if (!string.IsNullOrWhiteSpace(segment.HelpLink) || segment.Command is not null)
            {
                var link = new Hyperlink
                {
                    UnderlineStyle = UnderlineStyle.Single,
                    Foreground = new SolidColorBrush(segment.Color),
                };
                link.Inlines.Add(new Run { Text = segment.Text });

                // When both are set, the help link wins and the command is never wired.
                if (!string.IsNullOrWhiteSpace(segment.HelpLink))
                {
                    link.Click += async (_, __) =>
                    {
                        // Opens the link with the system's default handler for that URI.
                        await Windows.System.Launcher.LaunchUriAsync(new Uri(segment.HelpLink!));
                    };
                }
                else if (segment.Command is {} command)
                {
                    link.Click += (_, __) =>
                    {
                        // CanExecute is checked at click time, so the command's current state
                        // decides.
                        if (command.CanExecute(segment.CommandParameter))
                            command.Execute(segment.CommandParameter);
                    };
                }

                inline = link;
            }
            else
            {
                // Plain text (Run)
                inline = new Run
                {
                    Text = segment.Text,
                    Foreground = new SolidColorBrush(segment.Color),
                };
            }

            // The tooltip attaches to the inline itself, so only that segment shows it.
            if (!string.IsNullOrWhiteSpace(segment.Tooltip))
            {
                var tt = new ToolTip { Content = segment.Tooltip };
                ToolTipService.SetToolTip(inline, tt);
            }

            // Inlines are added in segment order, keeping the line's text sequence.
            tb.Inlines.Add(inline);
        }
    }
}
