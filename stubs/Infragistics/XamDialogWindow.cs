// Stand-in for the Infragistics XamDialogWindow (not served): a plain WPF ContentControl that is shown
// over the element that holds it, hidden until Show() is called.
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Interactions
{
    /// <summary>
    /// States of a dialog window.
    /// </summary>
    public enum WindowState
    {
        Normal,
        Minimized,
        Maximized,
        Hidden
    }

    /// <summary>
    /// Dialog shown inside its parent; collapsed while its WindowState is Hidden.
    /// </summary>
    public class XamDialogWindow : ContentControl
    {
        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(XamDialogWindow), new PropertyMetadata(false));

        public static readonly DependencyProperty WindowStateProperty =
            DependencyProperty.Register("WindowState", typeof(WindowState), typeof(XamDialogWindow),
                new PropertyMetadata(WindowState.Hidden, OnWindowStateChanged));

        public XamDialogWindow()
        {
            Visibility = Visibility.Collapsed;
        }

        public bool IsModal
        {
            get { return (bool)GetValue(IsModalProperty); }
            set { SetValue(IsModalProperty, value); }
        }

        public WindowState WindowState
        {
            get { return (WindowState)GetValue(WindowStateProperty); }
            set { SetValue(WindowStateProperty, value); }
        }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public void Show()
        {
            WindowState = WindowState.Normal;
            Visibility = Visibility.Visible;
        }

        private static void OnWindowStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XamDialogWindow)d).Visibility = (WindowState)e.NewValue == WindowState.Hidden ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
