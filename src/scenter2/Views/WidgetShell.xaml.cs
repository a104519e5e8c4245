/*
 * Frames an inner widget element with a title, an optional status line, drag, resize and close
 * parts, and a focus border. Setting InnerContent detaches from the previous element and follows
 * the new element's DataContext; whenever that is a WidgetViewModel, the shell subscribes to its
 * PropertyChanged and copies WidgetLabel into Title and StatusText into Status. Each Status change
 * recomputes HasStatus and StatusVisibility. Pointer presses and releases in WidgetRoot, even ones
 * already handled, move focus to FocusSink unless they hit an interactive control, while
 * GettingFocus and LosingFocus show or hide FocusBorder. Unloading removes the handlers and the
 * view-model subscription.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;
using scenter2.ViewModels;
using Windows.Foundation;
using Windows.Foundation.Collections;

namespace scenter2.Views;

public sealed partial class WidgetShell : UserControl
{
    /// <summary>
    /// Kept as a field so OnUnloaded can pass the same delegate instance to RemoveHandler that was
    /// passed to AddHandler.
    /// </summary>
    private readonly PointerEventHandler _pointerPressedHandler;
    /// <summary>
    /// The element currently held in InnerContent, or null; OnUnloaded needs it to drop the
    /// DataContextChanged subscription.
    /// </summary>
    private FrameworkElement? _currentInnerElement;
    /// <summary>
    /// The view model whose PropertyChanged is subscribed; at most one at a time, because
    /// HookVmFrom unhooks before it replaces this.
    /// </summary>
    private WidgetViewModel? _currentVm;

    public WidgetShell()
    {
        this.InitializeComponent();

        _pointerPressedHandler = new PointerEventHandler(OnAnyPointerPressed);
        // handledEventsToo lets the shell see presses that child controls have already marked
        // handled, so clicks on inner content can still move focus.
        WidgetRoot.AddHandler(
            UIElement.PointerPressedEvent,
            _pointerPressedHandler,
            handledEventsToo: true);

        WidgetRoot.AddHandler(
            UIElement.PointerReleasedEvent,
            new PointerEventHandler(OnAnyPointerReleased),
            handledEventsToo: true);

        this.GettingFocus += OnGettingFocus;
        this.LosingFocus += OnLosingFocus;

        this.Unloaded += OnUnloaded;
    }

    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(WidgetShell), new PropertyMetadata(""));

    /// <summary>
    /// The change callback keeps HasStatus and StatusVisibility in step with the text; they are not
    /// meant to be set from outside.
    /// </summary>
    public static readonly DependencyProperty StatusProperty =
        DependencyProperty.Register(
            nameof(Status), typeof(string), typeof(WidgetShell),
            new PropertyMetadata(null, OnStatusChanged));

    public static readonly DependencyProperty HasStatusProperty =
        DependencyProperty.Register(
            nameof(HasStatus), typeof(bool), typeof(WidgetShell),
            new PropertyMetadata(false));

    public static readonly DependencyProperty StatusVisibilityProperty =
        DependencyProperty.Register(
            nameof(StatusVisibility), typeof(Visibility), typeof(WidgetShell),
            new PropertyMetadata(Visibility.Collapsed));

    public static readonly DependencyProperty InnerContentProperty =
        DependencyProperty.Register(
            nameof(InnerContent), typeof(object), typeof(WidgetShell),
            new PropertyMetadata(null, OnInnerContentChanged));

    /// <summary>
    /// These accessors expose the named template parts so a hosting layout can wire up dragging,
    /// resizing and closing.
    /// </summary>
    public FrameworkElement GetDragHandle() => PART_DragHandle;
    public Thumb GetResizeHandle() => PART_ResizeThumb;
    public Button GetCloseButton() => PART_CloseButton;

    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
    public string? Status { get => (string?)GetValue(StatusProperty); set => SetValue(StatusProperty, value); }
    public bool HasStatus { get => (bool)GetValue(HasStatusProperty); private set => SetValue(HasStatusProperty, value); }
    /// <summary>
    /// The getter derives the value from HasStatus, while the registered StatusVisibilityProperty
    /// is written in OnStatusChanged, so after each Status change both give the same result.
    /// </summary>
    public Visibility StatusVisibility => HasStatus ? Visibility.Visible : Visibility.Collapsed;

    public object? InnerContent { get => GetValue(InnerContentProperty); set => SetValue(InnerContentProperty, value); }

    private static void OnStatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var shell = (WidgetShell)d;
        var text = e.NewValue as string;
        // Whitespace counts as empty: a Status of "  " gives HasStatus false and a collapsed
        // status area.
        shell.HasStatus = !string.IsNullOrWhiteSpace(text);
        shell.SetValue(StatusVisibilityProperty,
            shell.HasStatus ? Visibility.Visible : Visibility.Collapsed);
    }

    private static void OnInnerContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var shell = (WidgetShell)d;

        // Detaching first drops the old element's and old view model's subscriptions; otherwise a
        // later change on the old view model would still overwrite Title or Status.
        shell.DetachFromInnerElement(e.OldValue as FrameworkElement);
        shell.AttachToInnerElement(e.NewValue as FrameworkElement);
    }

    private void AttachToInnerElement(FrameworkElement? element)
    {

        // A null element resets the shell to its placeholder title and an empty status.
        _currentInnerElement = element;

        if (element is null)
        {
            UpdateShell(null);
            return;
        }

        // Track DataContext changes on the inner element
        element.DataContextChanged += OnInnerElementDataContextChanged;

        // Immediately try to hook up from current DataContext
        HookVmFrom(element.DataContext);
    }

    private void DetachFromInnerElement(FrameworkElement? element)
    {
        if (element is null) return;

        element.DataContextChanged -= OnInnerElementDataContextChanged;
        UnhookVm();
        _currentInnerElement = null;
    }

    private void OnInnerElementDataContextChanged(FrameworkElement sender, DataContextChangedEventArgs args)
    {
        HookVmFrom(args.NewValue);
    }

    private void HookVmFrom(object? dc)
    {
        if (dc is WidgetViewModel vm)
        {
            // Re-raising DataContextChanged with the same view model must not add a second
            // PropertyChanged subscription, so only a different instance is rehooked; the shell is
            // refreshed in both cases.
            if (!ReferenceEquals(vm, _currentVm))
            {
                UnhookVm();
                _currentVm = vm;
                _currentVm.PropertyChanged += OnInnerViewModelPropertyChanged;
            }

            UpdateShell(_currentVm);
        }
        else
        {
            // No VM any more – clear shell
            UnhookVm();
            UpdateShell(null);
        }
    }

    private void UnhookVm()
    {
        if (_currentVm is not null)
        {
            _currentVm.PropertyChanged -= OnInnerViewModelPropertyChanged;
            _currentVm = null;
        }
    }

    /// <summary>
    /// With no view model, Title becomes "Untitled Widget" and Status becomes null, which collapses
    /// the status area through OnStatusChanged.
    /// </summary>
    private void UpdateShell(WidgetViewModel? vm)
    {
        if (vm is null)
        {
            Title = "Untitled Widget";
            Status = null;
            return;
        }

        Title = vm.WidgetLabel;
        Status = vm.StatusText;

        // The size comes from the shell's own DataContext rather than from the inner element's
        // view model passed in as vm.
        if (this.DataContext is WidgetViewModel widget)
        {
            this.Width = widget.Width;
            this.Height = widget.Height;
        }
    }

    private void OnInnerViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Dependency properties can only be set on the thread that owns the control, so each
        // update runs directly when there is thread access and is otherwise queued to this
        // control's DispatcherQueue.
        if (sender is not WidgetViewModel vm) return;

        // Marshal to UI thread if needed
        var queue = this.DispatcherQueue;

        // WinUI can send null/empty PropertyName to mean “refresh all”
        if (string.IsNullOrEmpty(e.PropertyName))
        {
            if (queue.HasThreadAccess)
            {
                Title = vm.WidgetLabel;
                Status = vm.StatusText;
            }
            else
            {
                queue.TryEnqueue(() =>
                {
                    Title = vm.WidgetLabel;
                    Status = vm.StatusText;
                });
            }

            return;
        }


        // Other property names are ignored; only the label and the status text reach the shell.
        if (e.PropertyName == nameof(WidgetViewModel.WidgetLabel))
        {
            if (queue.HasThreadAccess)
            {
                Title = vm.WidgetLabel;
            }
            else
            {
                queue.TryEnqueue(() => Title = vm.WidgetLabel);
            }
        }
        else if (e.PropertyName == nameof(WidgetViewModel.StatusText))
        {
            if (queue.HasThreadAccess)
            {
                Status = vm.StatusText;
            }
            else
            {
                queue.TryEnqueue(() => Status = vm.StatusText);
            }
        }
    }

    /// <summary>
    /// Detaching here ends the view model's PropertyChanged reference to this shell when the
    /// control leaves the tree.
    /// </summary>
    private void OnUnloaded(object? sender, RoutedEventArgs e)
    {
        // Unhook shell-level handlers
        WidgetRoot.RemoveHandler(UIElement.PointerPressedEvent, _pointerPressedHandler);
        WidgetRoot.RemoveHandler(UIElement.PointerReleasedEvent, new PointerEventHandler(OnAnyPointerReleased));
        this.GettingFocus -= OnGettingFocus;
        this.LosingFocus -= OnLosingFocus;
        this.Unloaded -= OnUnloaded;

        // Detach from inner widget + VM
        DetachFromInnerElement(_currentInnerElement);
    }

    protected override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        // The width and height come from the shell's own WidgetViewModel when one is set, and the
        // same copy is made again in UpdateShell.
        if (DataContext is WidgetViewModel widget)
        {
            this.Width = widget.Width;
            this.Height = widget.Height;
        }
    }

    private void WidgetRoot_GotFocus(object sender, RoutedEventArgs e)
    {
        // The sender must be a Control; the cast throws for any other element.
        VisualStateManager.GoToState((Control)sender, "Focused", true);
    }

    private void WidgetRoot_LostFocus(object sender, RoutedEventArgs e)
    {
        VisualStateManager.GoToState((Control)sender, "NotFocused", true);
    }

    /// <summary>
    /// Walks from the hit element up through its visual parents. For example, a TextBlock inside a
    /// Button returns true once the walk reaches the Button as a ButtonBase.
    /// </summary>
    private static bool IsInteractive(DependencyObject? d)
    {
        for (var cur = d; cur != null; cur = VisualTreeHelper.GetParent(cur))
        {
            if (cur is TextBox || cur is PasswordBox || cur is RichEditBox)
                return true;

            if (cur is ButtonBase || cur is HyperlinkButton || cur is ToggleSwitch)
                return true;

            if (cur is Slider || cur is ComboBox || cur is ListViewBase)
                return true;

            if (cur is Thumb) // thumbs are “interactive”
                return true;
        }
        return false;
    }


    private void OnAnyPointerPressed(object sender, PointerRoutedEventArgs e)
    {
        // If the pointer is on an interactive control, don't hijack focus
        var src = e.OriginalSource as DependencyObject;
        // Presses that land on editors, buttons, sliders, lists or thumbs keep their normal focus
        // behavior.
        if (IsInteractive(src))
            return;

        // Enqueue actual focus work so we don't reenter XAML while handling input
        var dq = DispatcherQueue.GetForCurrentThread();
        // The focus call is queued to run after the current input handling, so it does not reenter
        // XAML while the pointer event is still being routed.
        dq.TryEnqueue(async () =>
        {
            await Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(
                this.FocusSink,
                FocusState.Pointer);
        });
    }

    /// <summary>
    /// True when d is this shell or has it among its visual ancestors, and false for null.
    /// </summary>
    private bool IsDescendantOfThisShell(DependencyObject? d)
    {
        for (var cur = d; cur is not null; cur = VisualTreeHelper.GetParent(cur))
        {
            if (ReferenceEquals(cur, this))
                return true;
        }
        return false;
    }

    private static bool IsInsideEditable(DependencyObject? d)
    {
        for (var cur = d; cur is not null; cur = VisualTreeHelper.GetParent(cur))
        {
            if (cur is TextBox || cur is PasswordBox || cur is RichEditBox)
                return true;
        }
        return false;
    }

    private void OnGettingFocus(UIElement sender, GettingFocusEventArgs e)
    {
        // If focus is going to something inside this shell, ensure focus visual is on
        if (IsDescendantOfThisShell(e.NewFocusedElement))
        {
            // Every focus target inside the shell turns the border on, including FocusSink after a
            // pointer click.
            FocusBorder.Visibility = Visibility.Visible;
        }
    }

    private void OnLosingFocus(UIElement sender, LosingFocusEventArgs e)
    {
        var newFocus = e.NewFocusedElement;

        // If we're losing focus entirely, don't touch FocusBorder.
        if (newFocus is null)
            return;

        // If focus is moving INSIDE this shell (any child), don't change our visuals.
        if (IsDescendantOfThisShell(newFocus))
            return;

        // Focus is leaving this widget entirely.
        FocusBorder.Visibility = Visibility.Collapsed;
    }

    private void OnAnyPointerReleased(object sender, PointerRoutedEventArgs e)
    {
        // Same interactive check as in PointerPressed
        var src = e.OriginalSource as DependencyObject;
        if (IsInteractive(src))
            return;

        // Unlike the press path, this call runs straight away without waiting for its result and
        // uses the Programmatic focus state.
        Microsoft.UI.Xaml.Input.FocusManager.TryFocusAsync(
            this.FocusSink,
            FocusState.Programmatic);

        // Marking the release handled keeps handlers further up the route that ignore handled
        // events from also acting on it.
        e.Handled = true;
    }
    /// <summary>
    /// Each of the three font accelerators only marks its invocation handled, so the key press goes
    /// no further and nothing in this class changes.
    /// </summary>
    private void IncreaseFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        args.Handled = true;
    }

    private void DecreaseFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        args.Handled = true;
    }

    private void ResetFont_Invoked(KeyboardAccelerator sender, KeyboardAcceleratorInvokedEventArgs args)
    {
        args.Handled = true;
    }

}
