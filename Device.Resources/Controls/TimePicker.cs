/*
 * Time picker built from hour, minute and second dependency properties whose values are
 * range-checked. Every path that changes one part (the property setters, the three text boxes and
 * the shared repeat-button handler) writes the part, rebuilds Time from all three, then raises
 * TimeChanged. Setting Time directly changes none of the parts and raises no event. The up and
 * down buttons step whichever editor has focus and stop at the ends instead of wrapping.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Device.Resources.Controls
{
    /// <summary>
    /// Time picker control.
    /// </summary>
    [TemplatePart(Name = "PART_UpButton", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_DownButton", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "PART_HourEditor", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_MinuteEditor", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_SecondEditor", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_Time", Type = typeof(ComboBox))]
    public class TimePicker : Control
    {
        #region Fields
        /// <summary>
        /// Both buttons share one Click handler, which tells them apart by the event source.
        /// </summary>
        private RepeatButton _upButton;
        private RepeatButton _downButton;

        private TextBox _hourEditor;
        private TextBox _minuteEditor;
        private TextBox _secondEditor;

        /// <summary>
        /// No default given, so Time starts as TimeSpan.Zero, matching the parts' default of 0.
        /// </summary>
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(TimeSpan), typeof(TimePicker), new UIPropertyMetadata());

        /// <summary>
        /// Values are checked when set. An hour outside 0 to 23 or a minute or second outside 0 to 59 makes
        /// SetValue throw ArgumentException rather than clamp the value.
        /// </summary>
        public static readonly DependencyProperty HourProperty =
            DependencyProperty.Register("Hour", typeof(int), typeof(TimePicker), new UIPropertyMetadata(), HourValidateValue);

        public static readonly DependencyProperty MinuteProperty =
            DependencyProperty.Register("Minute", typeof(int), typeof(TimePicker), new UIPropertyMetadata(), MinuteValidateValue);

        public static readonly DependencyProperty SecondProperty =
            DependencyProperty.Register("Second", typeof(int), typeof(TimePicker), new UIPropertyMetadata(), SecondValidateValue);
        #endregion

        #region Constructors
        static TimePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after every part change even when the new value equals the old, so handlers may
        /// run with an unchanged Time.
        /// </summary>
        public event EventHandler TimeChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Current time.
        /// </summary>
        public TimeSpan Time
        {
            get { return (TimeSpan)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        /// <summary>
        /// Current hour.
        /// </summary>
        public int Hour
        {
            get { return (int)GetValue(HourProperty); }
            set
            {
                SetValue(HourProperty, value);
                // Rebuilt from all three parts with zero days, so 14, 5 and 9 give 14:05:09.
                // SetValue runs first, so an out-of-range hour throws before Time changes or the
                // event fires.
                Time = new TimeSpan(0, Hour, Minute, Second);
                EventHandler handler = TimeChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Current minute.
        /// </summary>
        public int Minute
        {
            get { return (int)GetValue(MinuteProperty); }
            set
            {
                SetValue(MinuteProperty, value);
                Time = new TimeSpan(0, Hour, Minute, Second);
                EventHandler handler = TimeChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Current second.
        /// </summary>
        public int Second
        {
            get { return (int)GetValue(SecondProperty); }
            set
            {
                SetValue(SecondProperty, value);
                Time = new TimeSpan(0, Hour, Minute, Second);
                EventHandler handler = TimeChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Methods
        private static bool HourValidateValue(object value)
        {
            // The property is registered as int, so the value arrives as a boxed int and the cast
            // is direct.
            int hour = (int)value;

            return hour >= 0 && hour <= 23;
        }

        private static bool MinuteValidateValue(object value)
        {
            int minute = (int)value;

            return minute >= 0 && minute <= 59;
        }

        private static bool SecondValidateValue(object value)
        {
            int second = (int)value;

            return second >= 0 && second <= 59;
        }

        /// <summary>
        /// Missing parts are left null and skipped when handlers are attached.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _upButton = Template.FindName("PART_UpButton", this) as RepeatButton;
            _downButton = Template.FindName("PART_DownButton", this) as RepeatButton;

            _hourEditor = Template.FindName("PART_HourEditor", this) as TextBox;
            _minuteEditor = Template.FindName("PART_MinuteEditor", this) as TextBox;
            _secondEditor = Template.FindName("PART_SecondEditor", this) as TextBox;

            if (_upButton != null) _upButton.Click += RepeatButton_Click;
            if (_downButton != null) _downButton.Click += RepeatButton_Click;
            if (_hourEditor != null) _hourEditor.TextChanged += HourEditorOnTextChanged;
            if (_minuteEditor != null) _minuteEditor.TextChanged += MinuteEditorOnTextChanged;
            if (_secondEditor != null) _secondEditor.TextChanged += SecondEditorOnTextChanged;

        }

        private void HourEditorOnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs textChangedEventArgs)
        {
            int hour;
            // Text that fails to parse, such as an empty box or letters, leaves Hour, Time and the
            // event untouched.
            if (int.TryParse(_hourEditor.Text, out hour))
            {
                // Parsed numbers are clamped instead of passed on, which keeps SetValue from
                // throwing: typing 30 sets Hour to 23, and -4 sets it to 0.
                if (hour > 23) hour = 23;
                if (hour < 0) hour = 0;

                SetValue(HourProperty, hour);
                Time = new TimeSpan(0, Hour, Minute, Second);
                EventHandler handler = TimeChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        private void MinuteEditorOnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs textChangedEventArgs)
        {
            int minute;
            if (int.TryParse(_minuteEditor.Text, out minute))
            {
                // Same clamp for minutes: 75 becomes 59.
                if (minute > 59) minute = 59;
                if (minute < 0) minute = 0;

                SetValue(MinuteProperty, minute);
                Time = new TimeSpan(0, Hour, Minute, Second);
                EventHandler handler = TimeChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        private void SecondEditorOnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs textChangedEventArgs)
        {
            int second;
            if (int.TryParse(_secondEditor.Text, out second))
            {
                // Seconds are clamped to 0 to 59 the same way before being written.
                if (second > 59) second = 59;
                if (second < 0) second = 0;

                SetValue(SecondProperty, second);
                Time = new TimeSpan(0, Hour, Minute, Second);
                EventHandler handler = TimeChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        private void RepeatButton_Click(object sender, RoutedEventArgs e)
        {
            // Chooses the part to step from the focused editor; limit stays 59 for minutes and
            // seconds and becomes 23 only for hours. If more than one check matched, the last one
            // would win.
            DependencyProperty changeProperty = null;
            int limit = 59;
            if (_hourEditor.IsFocused)
            {
                changeProperty = HourProperty;
                limit = 23;
            }
            if (_minuteEditor.IsFocused)
            {
                changeProperty = MinuteProperty;
            }
            if (_secondEditor.IsFocused)
            {
                changeProperty = SecondProperty;
            }

            // No editor has focus, so the click does nothing.
            if (changeProperty == null) return;

            int val = (int)GetValue(changeProperty);

            // Any source other than the up button counts as down.
            if (e.Source == _upButton)
            {
                val += 1;
            }
            else
            {
                val -= 1;
            }

            // A step past either end is dropped, not wrapped: hour 23 plus one gives 24 > 23 and
            // returns; minute 0 minus one gives -1 and returns. This also keeps the validators
            // from throwing.
            if (val < 0 || val > limit) return;

            // Unlike the setters, this writes the part through SetValue, then rebuilds Time and
            // raises the event itself, the same three steps the setters take.
            SetValue(changeProperty, val);
            Time = new TimeSpan(0, Hour, Minute, Second);

            EventHandler handler = TimeChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
        #endregion
    }
}
