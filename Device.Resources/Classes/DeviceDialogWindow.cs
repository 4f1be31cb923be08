/*
 * Dialog window that carries a result and a callback taking that result; nothing in this class
 * sets or invokes either, so callers manage both.
 */
using System;
using System.Windows.Forms;
using Infragistics.Controls.Interactions;

namespace Device.Resources.Classes
{
    /// <summary>
    /// Dialog window.
    /// </summary>
    public class DeviceDialogWindow : XamDialogWindow
    {
        #region Properties
        public DialogResult DialogResult { get; set; }
        public Action<DialogResult> CallBack { get; set; }
        #endregion

        #region Constructor
        public DeviceDialogWindow()
        {
        }
        #endregion

    }
}
