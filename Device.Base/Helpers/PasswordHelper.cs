/*
 * Lets a PasswordBox take part in data binding through two attached properties: Password carries
 * the text and Attach hooks the box's PasswordChanged event. Typing copies the box's text into
 * Password; a new Password value from the binding is written into the box. The private isUpdating
 * flag marks the first direction so the change callback does not write the same text back into the
 * box.
 */
using System.Windows;
using System.Windows.Controls;
 
namespace Device.Base.Helpers
{
    /// <summary>
    /// Class to connect a password box to view model.
    /// </summary>
    public static class PasswordHelper
    {
        /// <summary>
        /// The default is string.Empty, so the change callback, and with it any write into the box,
        /// runs only once a different value arrives.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password",
            typeof(string), typeof(PasswordHelper),
            new PropertyMetadata(string.Empty, OnPasswordPropertyChanged));
 
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach",
            typeof(bool), typeof(PasswordHelper), new PropertyMetadata(false, Attach));
 
        private static readonly DependencyProperty isUpdatingProperty =
           DependencyProperty.RegisterAttached("isUpdating", typeof(bool),
           typeof(PasswordHelper));
 
        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        private static bool GetisUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(isUpdatingProperty);
        }

        private static void SetisUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(isUpdatingProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            PasswordBox pwdBox = sender as PasswordBox;

            if (pwdBox != null)
            {
                // remove the handler to avoid a recursive call
                pwdBox.PasswordChanged -= PasswordChanged;

                // When the change came from PasswordChanged the box already holds this text and is
                // left alone.
                if (!GetisUpdating(pwdBox))
                {
                    pwdBox.Password = (string)e.NewValue;
                }
                // The handler is added back here whatever Attach holds, so a box that received a
                // value from Password reports its edits from then on.
                pwdBox.PasswordChanged += PasswordChanged;
            }
        }

        private static void Attach(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is PasswordBox pwdBox))
                return;
 
            // remove the handler to avoid a recursive call
            if ((bool)e.OldValue)
            {
                pwdBox.PasswordChanged -= PasswordChanged;
            }
 
            // attach the handler
            if ((bool)e.NewValue)
            {
                pwdBox.PasswordChanged += PasswordChanged;
            }
        }
 
        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox pwdBox = sender as PasswordBox;
                
            if (pwdBox != null)
            {
                // set to true to avoid a recursive call
                SetisUpdating(pwdBox, true);

                // Setting Password runs OnPasswordPropertyChanged at once, while isUpdating is
                // still true.
                SetPassword(pwdBox, pwdBox.Password);

                SetisUpdating(pwdBox, false);
            }
        }
    }
}
