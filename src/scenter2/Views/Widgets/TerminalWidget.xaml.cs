/*
 * Shows the view model's lines as a scrolling log with an input box and keeps the view pinned to
 * the bottom while the user stays near it. Each realized row has its text block rebuilt from the
 * line's segments, as hyperlinks for segments with a help link or command and as plain colored
 * runs otherwise. The _stickToBottom flag is shared by the scroll, collection, row-realization and
 * resize handlers. ViewChanged clears it when the user scrolls away, and an explicit view-model
 * request sets it again. Collection and scroll-request subscriptions exist only between Loaded and
 * Unloaded. Font size is adjusted by shortcuts, kept between 8 and 36, and reset to 12.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Input;
using Windows.System;
using scenter2.Features;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.Views.Widgets
{
    public sealed partial class TerminalWidget : UserControl
    {
        /// <summary>
        /// A hard cast, so a DataContext of any other type throws when the font handlers run; they
        /// rely on the view model set in the constructor.
        /// </summary>
        private TerminalWidgetViewModel VM => (TerminalWidgetViewModel)DataContext;
        /// <summary>
        /// Starts true so the first output auto-scrolls.
        /// </summary>
        private bool _stickToBottom = true;
        /// <summary>
        /// An offset up to 2 px short of ScrollableHeight still counts as at the bottom; for
        /// example, an offset of 498 with a ScrollableHeight of 500 keeps sticking.
        /// </summary>
        private const double BottomTolerance = 2.0; // px small threshold

        public TerminalWidget(TerminalWidgetViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            // A resize changes ScrollableHeight, so the view re-anchors to the bottom if it is
            // still sticking.
            SizeChanged += (_, __) => ScrollToBottomIfNeeded();
        }

        private void WidgetRoot_GotFocus(object sender, RoutedEventArgs e) { }
        private void WidgetRoot_LostFocus(object sender, RoutedEventArgs e) { }

        // Keyboard accelerator handlers
        private void IncreaseFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
        {
            // Grows by one point, capped at 36; at 36 it stays 36.
            VM.FontSize = Math.Min(36, VM.FontSize + 1);
            args.Handled = true;
        }

        private void DecreaseFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
        {
            // Shrinks by one point, floored at 8.
            VM.FontSize = Math.Max(8, VM.FontSize - 1);
            args.Handled = true;
        }

        private void ResetFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
        {
            VM.FontSize = 12;
            args.Handled = true;
        }

        // KeyDown handler for Root
        private void Root_KeyDown(object sender, KeyRoutedEventArgs e)
        {
            // Only handle if Ctrl is held
            var ctrlState = InputKeyboardSource.GetKeyStateForCurrentThread(Windows.System.VirtualKey.Control);
            // The key state is a flag set that can also carry Locked, so Down is tested by masking
            // rather than by equality.
            var isCtrlDown = (ctrlState & Windows.UI.Core.CoreVirtualKeyStates.Down) == Windows.UI.Core.CoreVirtualKeyStates.Down;
            if (!isCtrlDown) return;

            // Uses the same limits as the accelerator handlers. Other keys fall through with
            // Handled left unchanged, so they reach the input normally.
            switch (e.Key)
            {
                case Windows.System.VirtualKey.Add: // Ctrl + +
                    VM.FontSize = Math.Min(36, VM.FontSize + 1);
                    e.Handled = true;
                    break;
                case Windows.System.VirtualKey.Subtract: // Ctrl + -
                    VM.FontSize = Math.Max(8, VM.FontSize - 1);
                    e.Handled = true;
                    break;
                case Windows.System.VirtualKey.Number0: // Ctrl + 0
                case Windows.System.VirtualKey.NumberPad0:
                    VM.FontSize = 12;
                    e.Handled = true;
                    break;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is TerminalWidgetViewModel vm)
            {
                // Attached here rather than in the constructor so that Unloaded can detach them,
                // and load and unload cycles do not stack duplicate handlers.
                vm.LinesNcc.CollectionChanged += OnLinesCollectionChanged;
                vm.ScrollToEndRequested += Vm_ScrollToEndRequested;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is TerminalWidgetViewModel vm)
            {
                vm.LinesNcc.CollectionChanged -= OnLinesCollectionChanged;
                vm.ScrollToEndRequested -= Vm_ScrollToEndRequested;
            }
        }

        /// <summary>
        /// An explicit request scrolls even after the user has scrolled up, because
        /// ScrollToBottomNow turns sticking back on.
        /// </summary>
        private void Vm_ScrollToEndRequested(object sender, EventArgs e) => ScrollToBottomNow();

        /// <summary>
        /// Runs after every view change, user or programmatic. Scrolling up by more than
        /// BottomTolerance disables auto-scroll until the view is back at the bottom.
        /// </summary>
        private void LogScrollViewer_ViewChanged(object sender, ScrollViewerViewChangedEventArgs e)
        {
            // True if very near bottom.
            _stickToBottom = LogScrollViewer.VerticalOffset >= (LogScrollViewer.ScrollableHeight - BottomTolerance);
        }

        private void OnLinesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions and resets move the view; removals, moves and replacements leave the
            // scroll position alone.
            if (e.Action is NotifyCollectionChangedAction.Add or NotifyCollectionChangedAction.Reset)
            {
                ScrollToBottomIfNeeded();
            }
        }

        /// <summary>
        /// Fires each time the repeater prepares an element for an item, including recycled
        /// elements, so the inlines are rebuilt for whatever line is now bound.
        /// </summary>
        private void LogRepeater_ElementPrepared(ItemsRepeater sender, ItemsRepeaterElementPreparedEventArgs args)
        {
            // Populate per-row inlines from Segments (clickable where Command != null)
            if (args.Element is FrameworkElement fe && fe.DataContext is CommunicationLine line)
            {
                // Find the TextBlock named "SegmentTextBlock"
                if (FindDescendant<TextBlock>(fe, "SegmentTextBlock") is { } tb)
                {
                    PopulateTextBlockFromSegments(tb, line);
                }
            }

            // The last row's height is only known once it is realized, so the view scrolls again
            // then; Count - 1 is the last index.
            if (_stickToBottom && IsLoaded && args.Index == sender.ItemsSourceView.Count - 1)
            {
                ScrollToBottomIfNeeded();
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first T with the given Name, or null if
        /// there is none, for example before a template is applied.
        /// </summary>
        private static T? FindDescendant<T>(DependencyObject root, string name) where T : FrameworkElement
        {
            int count = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                var child = Microsoft.UI.Xaml.Media.VisualTreeHelper.GetChild(root, i);
                if (child is T fe && fe.Name == name) return fe;
                if (FindDescendant<T>(child, name) is { } nested) return nested;
            }
            return null;
        }

        private void PopulateTextBlockFromSegments(TextBlock tb, CommunicationLine line)
        {
            // Clearing is required because a recycled element still holds the previous line's
            // inlines.
            tb.Inlines.Clear();

            foreach (var segment in line.Segments)
            {
                Microsoft.UI.Xaml.Documents.Inline inline;

                // Either a help link or a command makes the segment clickable.
                if (!string.IsNullOrWhiteSpace(segment.HelpLink) || segment.Command is not null)
                {
                    var link = new Hyperlink
                    {
                        Foreground = new SolidColorBrush(segment.Color),
                        UnderlineStyle = UnderlineStyle.Single
                    };
                    link.Inlines.Add(new Run { Text = segment.Text });
                    // A help link takes precedence, so when both are set the command is not wired.
                    if (!string.IsNullOrWhiteSpace(segment.HelpLink))
                    {
                        // Opens the URI through the system's default handler for its scheme.
                        link.Click += async (_, __) => await Windows.System.Launcher.LaunchUriAsync(new Uri(segment.HelpLink!));
                    }
                    else
                    {
                        var command = segment.Command;
                        if (command is not null)
                        {
                            link.Click += (_, __) =>
                            {
                                // CanExecute is checked at click time, so a command that became
                                // unavailable after rendering does nothing.
                                if (command.CanExecute(segment.CommandParameter))
                                {
                                    command.Execute(segment.CommandParameter);
                                }
                            };
                        }
                    }
                    inline = link;
                }
                else
                {
                    inline = new Run { Text = segment.Text, Foreground = new SolidColorBrush(segment.Color) };
                }

                // A tooltip applies to either kind of inline.
                if (!string.IsNullOrWhiteSpace(segment.Tooltip))
                {
                    ToolTipService.SetToolTip(inline, new ToolTip { Content = segment.Tooltip });
                }

                tb.Inlines.Add(inline);
            }
        }

        private void Row_DoubleTapped(object sender, DoubleTappedRoutedEventArgs e)
        {
            // Copy to clipboard and populate input box
            if (sender is FrameworkElement fe && fe.DataContext is CommunicationLine line)
            {
                // The segments are joined with no separator; for example, "ERR" and ": timeout"
                // give "ERR: timeout".
                var text = string.Concat(line.Segments.Select(s => s.Text));

                var dp = new Windows.ApplicationModel.DataTransfer.DataPackage();
                dp.SetText(text);
                Windows.ApplicationModel.DataTransfer.Clipboard.SetContent(dp);

                InputBox.Text = text;
                InputBox.Focus(FocusState.Programmatic);
                // Puts the caret after the inserted text with nothing selected.
                InputBox.Select(InputBox.Text.Length, 0);
            }
        }

        private void ScrollToBottomIfNeeded()
        {
            // Does nothing if the user has scrolled away, the control is not loaded, or the named
            // parts are not available.
            if (!_stickToBottom || !IsLoaded || LogScrollViewer is null || BottomAnchor is null) return;

            // Deferred at low priority so the bring-into-view runs after the current handler, once
            // the newly added content has had a chance to be laid out.
            DispatcherQueue.TryEnqueue(Microsoft.UI.Dispatching.DispatcherQueuePriority.Low, () =>
            {
                try
                {
                    // No ChangeView, no progress bar.
                    BottomAnchor.StartBringIntoView(new BringIntoViewOptions
                    {
                        VerticalAlignmentRatio = 1.0,
                        AnimationDesired = false
                    });
                }
                catch
                {
                    // swallow errors;
                }
            });
        }

        private void ScrollToBottomNow()
        {
            // Set before the guards, so even when it is not loaded, later content updates follow
            // the bottom.
            _stickToBottom = true;
            if (!IsLoaded || LogScrollViewer is null || BottomAnchor is null)
                return;

            // A synchronous layout pass, unlike the deferred path, so the anchor position includes
            // the newest rows before scrolling.
            LogScrollViewer.UpdateLayout();

            try
            {
                BottomAnchor.StartBringIntoView(new BringIntoViewOptions
                {
                    VerticalAlignmentRatio = 1.0,
                    AnimationDesired = false
                });
            }
            catch
            {
                // swallow errors;
            }
        }
    }
}
