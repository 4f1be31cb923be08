/*
 * Modal message window whose look and buttons come from its template. Setting DialogType, or
 * applying the template, runs SetStyle, which swaps in a style resource for the type and finds the
 * template's buttons by name, hooking each found button's Click once. Each click stores a result,
 * hides the window, then passes that same result to CallBack if one is set, so callers can read
 * DialogResult afterwards or react in the callback. Title and TextMessage are dependency
 * properties the template can bind to.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Infragistics.Controls.Interactions;
using Button = System.Windows.Controls.Button;
using WindowState = Infragistics.Controls.Interactions.WindowState;

namespace Device.Resources.Classes
{
    /// <summary>
    /// Message window.
    /// </summary>
    public class DeviceMessageWindow : XamDialogWindow
    {
        #region Fields
        /// <summary>
        /// Holds the enum's default value until DialogType is set; a change takes effect through
        /// SetStyle.
        /// </summary>
        private DialogType _dialogType; // Message type.
        private Button _btnOk;
        private Button _btnYes;
        private Button _btnNo;
        private Button _btnCancel;
        private Button _btnTryAgain;
        #endregion

        #region Properties
        /// <summary>
        /// Message type.
        /// </summary>
        public DialogType DialogType
        {
            get { return _dialogType; }
            set
            {
                _dialogType = value;
                SetStyle();
            }
        }
        public DialogResult DialogResult { get; set; }
        public Action<DialogResult> CallBack { get; set; }

        /// <summary>
        /// Registered with no metadata, so both default to null until set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DeviceMessageWindow));
        public static readonly DependencyProperty TextMessageProperty =
            DependencyProperty.Register("TextMessage", typeof(string), typeof(DeviceMessageWindow));

        /// <summary>
        /// Window title.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Message text.
        /// </summary>
        public string TextMessage
        {
            get { return (string)GetValue(TextMessageProperty); }
            set { SetValue(TextMessageProperty, value); }
        }
        #endregion

        #region Constructor
        public DeviceMessageWindow()
        {
            // Set in the constructor so every instance starts modal; callers can still change
            // IsModal afterwards.
            IsModal = true;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The template's buttons only exist after the template is applied, so SetStyle runs again
        /// here to find and hook them.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SetStyle();
        }
        /// <summary>
        /// Change window style.
        /// </summary>
        private void SetStyle()
        {
            // Only these four types pick a style; any other value leaves the current style as it
            // is. The style is a resource reference, so it resolves by key and follows later
            // changes to that resource.
            switch (_dialogType)
            {
                case DialogType.Success:
                    SetResourceReference(StyleProperty, "hintIcoBackSuccessStyle");
                    break;
                case DialogType.Warning:
                    SetResourceReference(StyleProperty, "hintIcoBackWarningStyle");
                    break;
                case DialogType.Error:
                    SetResourceReference(StyleProperty, "hintIcoBackErrorStyle");
                    break;
                case DialogType.Question:
                    SetResourceReference(StyleProperty, "hintIcoBackQuestionStyle");
                    break;
            }

            // Each button is looked up only while its field is null, so later SetStyle calls from
            // the DialogType setter don't attach a second Click handler; a button absent from the
            // template stays null and is searched for again on the next call.
            if (_btnOk == null)
            {
                _btnOk = (Template.FindName("btnOk", this)) as Button;
                if (_btnOk != null)
                    _btnOk.Click += btnOk_Click;
            }
            if (_btnYes == null)
            {
                _btnYes = (Template.FindName("btnYes", this)) as Button;
                if (_btnYes != null)
                    _btnYes.Click += btnYes_Click;
            }
            if (_btnNo == null)
            {
                _btnNo = (Template.FindName("btnNo", this)) as Button;
                if (_btnNo != null)
                    _btnNo.Click += btnNo_Click;
            }
            if (_btnCancel == null)
            {
                _btnCancel = (Template.FindName("btnCancel", this)) as Button;
                if (_btnCancel != null)
                    _btnCancel.Click += btnCancel_Click;
            }
            if (_btnTryAgain == null)
            {
                _btnTryAgain = (Template.FindName("btnTryAgain", this)) as Button;
                if (_btnTryAgain != null)
                    _btnTryAgain.Click += btnTryAgain_Click;
            }
        }

        /// <summary>
        /// The result is set before hiding and before the callback runs, so the callback and any
        /// later reader of DialogResult see OK.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Visibility = Visibility.Collapsed;
            WindowState = WindowState.Hidden;
            if (CallBack != null)
                CallBack(DialogResult.OK);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Visibility = Visibility.Collapsed;
            WindowState = WindowState.Hidden;
            if (CallBack != null)
                CallBack(DialogResult.Yes);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Visibility = Visibility.Collapsed;
            WindowState = WindowState.Hidden;
            if (CallBack != null)
                CallBack(DialogResult.No);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Visibility = Visibility.Collapsed;
            WindowState = WindowState.Hidden;
            if (CallBack != null)
                CallBack(DialogResult.Cancel);
        }

        /// <summary>
        /// The try-again button maps to DialogResult.Retry; the steps follow the same order as the
        /// other handlers.
        /// </summary>
        private void btnTryAgain_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            Visibility = Visibility.Collapsed;
            WindowState = WindowState.Hidden;
            if (CallBack != null)
                CallBack(DialogResult.Retry);
        }
        #endregion
    }
}
