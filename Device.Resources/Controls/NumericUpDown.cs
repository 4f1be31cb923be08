/*
 * Numeric spinner control: Value changes by StepValue when the template's up or down button is
 * clicked and is clamped to Minimum and Maximum on those clicks only. Values set in code or typed
 * into the text box are not clamped. Template parts are found by name in OnApplyTemplate, and any
 * that are missing are skipped.
 */
using System.Windows;
using System.Windows.Controls;

namespace Device.Resources.Controls
{
    /// <summary>
    /// Up down double control.
    /// </summary>
    public class NumericUpDown : Control
    {
        private Button _UpButton;
        private Button _DownButton;
        private TextBox _textBox;

        static NumericUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericUpDown), new FrameworkPropertyMetadata(typeof(NumericUpDown)));
        }

        /// <summary>
        /// Defaults: Maximum 999999, Minimum 1, Value 1 and a step of 1.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(NumericUpDown), new PropertyMetadata(999999d));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(NumericUpDown), new PropertyMetadata(1d));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(1d));
        /// <summary>
        /// Registered under the name StepValue to match the CLR property, which XAML and bindings
        /// rely on.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("StepValue", typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(1d));


        public double Maximum
        {
            get { return (double)this.GetValue(MaximumProperty); }
            set { this.SetValue(MaximumProperty, value); }
        }

        public double Minimum
        {
            get { return (double)this.GetValue(MinimumProperty); }
            set { this.SetValue(MinimumProperty, value); }
        }

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set 
            {
                // The template's text box is bound to Value both ways, so it also follows a
                // binding and sends typed text back.
                this.SetValue(ValueProperty, value);
                // The text uses the current culture's number format.
                if (_textBox != null) _textBox.Text = value.ToString();
            }
        }

        public double StepValue
        {
            get { return (double)this.GetValue(StepProperty); }
            set { this.SetValue(StepProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _textBox = Template.FindName("PART_UDTextBox", this) as TextBox;

            _UpButton = Template.FindName("PART_UpButton", this) as Button;
            _DownButton = Template.FindName("PART_DownButton", this) as Button;

            if (_UpButton != null) _UpButton.Click += _UpButton_Click;
            if (_DownButton != null) _DownButton.Click += _DownButton_Click;
        }

        private void _DownButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicks at or below Minimum do nothing. Example with Minimum 1, StepValue 2 and Value
            // 2: 2 > 1, so Value becomes 0, which is below 1 and is raised back to 1.
            if (Value > Minimum)
            {
                Value = Value - StepValue;
                if (Value < Minimum)
                {
                    Value = Minimum;
                }
            }
        }

        private void _UpButton_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the down button: Value 999998 with StepValue 5 gives 1000003, which is cut
            // back to Maximum 999999; a click at Maximum does nothing.
            if (Value < Maximum)
            {
                Value = Value + StepValue;
                if (Value > Maximum)
                {
                    Value = Maximum;
                }
            }
        }
    }
}
