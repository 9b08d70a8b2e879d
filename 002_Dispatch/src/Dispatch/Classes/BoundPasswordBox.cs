/*
 * Attached properties that let a PasswordBox's password take part in data binding. Setting
 * BindPassword to true hooks the box's PasswordChanged event, so each edit is copied into
 * BoundPassword, which a binding can push to its source. When the source changes BoundPassword
 * instead, the new value is written into the box. The private UpdatingPassword flag marks the
 * box-to-property copy, so that change is not written back into the box. BoundPassword changes are
 * ignored unless BindPassword is true on that same box.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Classes
{
    public static class BoundPasswordBox
    {
        public static readonly DependencyProperty BindPassword = DependencyProperty.RegisterAttached(
            "BindPassword", typeof(bool), typeof(BoundPasswordBox), new PropertyMetadata(false, OnBindPasswordChanged));

        public static readonly DependencyProperty BoundPassword = DependencyProperty.RegisterAttached(
            "BoundPassword", typeof(string), typeof(BoundPasswordBox), new PropertyMetadata(string.Empty, OnBoundPasswordChanged));

        private static readonly DependencyProperty UpdatingPassword = DependencyProperty.RegisterAttached(
            "UpdatingPassword", typeof(bool), typeof(BoundPasswordBox), new PropertyMetadata(false));

        public static bool GetBindPassword(DependencyObject dp) => (bool)dp.GetValue(BindPassword);

        public static string GetBoundPassword(DependencyObject dp) => (string)dp.GetValue(BoundPassword);

        public static void SetBindPassword(DependencyObject dp, bool value) => dp.SetValue(BindPassword, value);

        public static void SetBoundPassword(DependencyObject dp, string value) => dp.SetValue(BoundPassword, value);

        private static bool GetUpdatingPassword(DependencyObject dp) => (bool)dp.GetValue(UpdatingPassword);

        private static void HandlePasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            // The flag is raised only for the duration of the copy, so OnBoundPasswordChanged can
            // tell this change apart from one made by the binding source.
            SetUpdatingPassword(passwordBox, true);
            SetBoundPassword(passwordBox, passwordBox.Password);
            SetUpdatingPassword(passwordBox, false);
        }

        private static void OnBindPasswordChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            // Only a PasswordBox has the event to hook, so on any other element the property is
            // stored but has no effect.
            if (dp is not PasswordBox passwordBox)
                return;
            var oldBindPassword = (bool)e.OldValue;
            var bindPassword = (bool)e.NewValue;
            // Unhooking on the old value before hooking on the new keeps at most one subscription,
            // even if the property is set again.
            if (oldBindPassword)
                passwordBox.PasswordChanged -= HandlePasswordChanged;
            if (bindPassword)
                passwordBox.PasswordChanged += HandlePasswordChanged;
        }

        private static void OnBoundPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Without BindPassword there is no hooked event to keep in step, so a bound value is
            // not pushed into the box.
            if (d is not PasswordBox passwordBox || !GetBindPassword(d))
                return;
            // The handler is detached while Password is assigned, so that assignment does not fire
            // HandlePasswordChanged and copy the value back into BoundPassword in a loop.
            passwordBox.PasswordChanged -= HandlePasswordChanged;
            string newPassword = (string)e.NewValue;
            // When the change came from the user's typing, the box already holds this value, so it
            // is not assigned again.
            if (!GetUpdatingPassword(passwordBox))
                passwordBox.Password = newPassword;
            passwordBox.PasswordChanged += HandlePasswordChanged;
        }

        private static void SetUpdatingPassword(DependencyObject dp, bool value) => dp.SetValue(UpdatingPassword, value);
    }
}
