/*
 * Exposes the snackbar's open state, texts, action command and display duration as dependency
 * properties for binding. Setting IsOpen to true starts a one-shot dispatcher timer that sets
 * IsOpen back to false once Duration has passed; setting it to false starts nothing. The timer
 * runs on the control's dispatcher queue, so the reset happens on the control's UI thread.
 */
using System.Windows.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Views.Controls
{
    /// <summary>
    /// The snackbar the right side bar hosts (bound to SnackbarViewModel); closes itself after Duration.
    /// </summary>
    public sealed partial class SnackbarControl : UserControl
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(SnackbarControl), new PropertyMetadata(false, OnIsOpenChanged));
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(SnackbarControl), new PropertyMetadata(null));
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register(nameof(Message), typeof(string), typeof(SnackbarControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ActionTextProperty =
            DependencyProperty.Register(nameof(ActionText), typeof(string), typeof(SnackbarControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ActionCommandProperty =
            DependencyProperty.Register(nameof(ActionCommand), typeof(ICommand), typeof(SnackbarControl), new PropertyMetadata(null));
        /// <summary>
        /// Five seconds applies when nothing sets Duration.
        /// </summary>
        public static readonly DependencyProperty DurationProperty =
            DependencyProperty.Register(nameof(Duration), typeof(TimeSpan), typeof(SnackbarControl), new PropertyMetadata(TimeSpan.FromSeconds(5)));

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Message { get => (string)GetValue(MessageProperty); set => SetValue(MessageProperty, value); }
        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
        public ICommand ActionCommand { get => (ICommand)GetValue(ActionCommandProperty); set => SetValue(ActionCommandProperty, value); }
        public TimeSpan Duration { get => (TimeSpan)GetValue(DurationProperty); set => SetValue(DurationProperty, value); }

        public SnackbarControl()
        {
            InitializeComponent();
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true arms a timer, and each reopen starts its own. Duration is read
            // once when the timer is created, so later changes to Duration do not affect a timer
            // already running.
            if (d is not SnackbarControl bar || e.NewValue is not true) return;

            var timer = bar.DispatcherQueue.CreateTimer();
            timer.Interval = bar.Duration;
            timer.IsRepeating = false;
            // Stopping inside the tick, together with IsRepeating false, ends the timer after one
            // tick. Assigning IsOpen false raises this handler again, which returns at once.
            timer.Tick += (t, _) => { t.Stop(); bar.IsOpen = false; };
            timer.Start();
        }
    }
}
