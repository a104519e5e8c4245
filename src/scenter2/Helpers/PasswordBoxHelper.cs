/*
 * An attached BoundPassword property kept in step with a PasswordBox's Password in both
 * directions. Setting the property writes Password and hooks PasswordChanged. Each edit in the box
 * writes back to BoundPassword and pushes the value through any binding on it.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Helpers
{
    public static class PasswordBoxHelper
    {
        public static readonly DependencyProperty BoundPasswordProperty =
            DependencyProperty.RegisterAttached(
                "BoundPassword",
                typeof(string),
                typeof(PasswordBoxHelper),
                new PropertyMetadata(null, OnBoundPasswordChanged));

        public static string GetBoundPassword(DependencyObject obj)
        {
            return (string)obj.GetValue(BoundPasswordProperty);
        }

        public static void SetBoundPassword(DependencyObject obj, string value)
        {
            obj.SetValue(BoundPasswordProperty, value);
        }

        private static void OnBoundPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PasswordBox passwordBox)
            {
                // Removing before adding keeps exactly one handler, however often the value
                // changes.
                passwordBox.PasswordChanged -= PasswordBox_PasswordChanged;
                passwordBox.PasswordChanged += PasswordBox_PasswordChanged;

                // Null becomes an empty string, so neither the comparison nor the assignment sees
                // null.
                var newValue = (string)e.NewValue ?? string.Empty;
                // Without this check, the PasswordChanged write-back would re-enter here and set
                // Password again on every round.
                if (passwordBox.Password != newValue)
                {
                    passwordBox.Password = newValue;
                }
            }
        }

        private static void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (sender is PasswordBox passwordBox)
            {
                SetBoundPassword(passwordBox, passwordBox.Password);
                // Pushes the new text to the bound source right away.
                var bindingExpression = passwordBox.GetBindingExpression(BoundPasswordProperty);
                bindingExpression?.UpdateSource();
            }
        }
    }
}
