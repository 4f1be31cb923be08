/*
 * Button with two extra bindable properties for its template: a counter shown as text and the
 * visibility of that counter.
 */
using System.Windows;
using System.Windows.Controls;

namespace Device.Resources.Controls
{
    /// <summary>
    /// State button control.
    /// </summary>
    public class StateButton : Button
    {
        /// <summary>
        /// A string rather than a number, so any text can be shown; null by default.
        /// </summary>
        public static readonly DependencyProperty ItemsCounterProperty = DependencyProperty.Register(
            "ItemsCounter", typeof(string), typeof(StateButton),new PropertyMetadata(null));

        /// <summary>
        /// Visible by default, so the counter shows unless a caller collapses or hides it.
        /// </summary>
        public static readonly DependencyProperty CounterVisibilityProperty = DependencyProperty.Register(
            "CounterVisibility", typeof(Visibility), typeof (StateButton),new PropertyMetadata(Visibility.Visible));


        #region Propeties
        public string ItemsCounter
        {
            get { return (string) GetValue(ItemsCounterProperty); }
            set { SetValue(ItemsCounterProperty, value); }
        }

        public Visibility CounterVisibility
        {
            get { return (Visibility) GetValue(CounterVisibilityProperty); }
            set { SetValue(CounterVisibilityProperty, value); }
        }
        #endregion
    }
}
