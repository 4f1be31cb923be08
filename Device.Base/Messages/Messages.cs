/*
 * Payloads for the events in Device.Base.Events. Error, success and notify messages are
 * title/message value pairs. The dialog and wizard requests are classes that carry a callback:
 * Publish returns nothing, so the callback is the only way a result reaches the requester.
 */
using System;
using System.Windows.Forms;
using Device.Base.Interfaces;

namespace Device.Base.Messages
{
    /// <summary>
    /// As structs these are copied when passed, so a subscriber changing Title or Message does not
    /// affect the publisher's instance.
    /// </summary>
    public struct ErrorMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public struct SuccessMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public struct NotifyMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }

    public class ConfirmationMessage
    {
        public ConfirmationMessage(Action<DialogResult> callback)
        {
            Callback = callback;
        }

        public string Title { get; set; }
        public string Message { get; set; }
        public bool IsCancelled { get; set; }
        /// <summary>
        /// Callback is fixed by the constructor and has a private setter, so it cannot be swapped
        /// after the message is published. It is still null if null was passed in.
        /// </summary>
        public Action<DialogResult> Callback { get; private set; }
    }

    public class OpenFileMessage
    {
        public OpenFileMessage(Action<string> callback)
        {
            Callback = callback;
        }

        public string Title { get; set; }
        public string Filter { get; set; }
        public string DefaultExtension { get; set; }
        public string InitialDirectory { get; set; }
        
        public Action<string> Callback { get; private set; }
    }

    public class SaveFileMessage
    {
        public SaveFileMessage(Action<string> callback)
        {
            Callback = callback;
        }

        public string Title { get; set; }
        public string Filter { get; set; }
        public string DefaultExtension { get; set; }
        public string InitialDirectory { get; set; }
        /// <summary>
        /// Only SaveFileMessage carries a Filename in addition to the fields it shares with
        /// OpenFileMessage.
        /// </summary>
        public string Filename { get; set; }
        
        public Action<string> Callback { get; private set; }
    }

    public class ShowInputBoxMessage
    {
        public ShowInputBoxMessage(Action<string> callback)
        {
            Callback = callback;
        }

        public string Title { get; set; }
        public string Message { get; set; }
        public string DefaultText { get; set; }

        public Action<string> Callback { get; private set; }
    }

    public class ShowDeviceWizardMessage
    {
        public ShowDeviceWizardMessage(Action<IDevice> callback)
        {
            Callback = callback;
        }
        
        /// <summary>
        /// Carries no data beyond the callback, which receives an IDevice.
        /// </summary>
        public Action<IDevice> Callback { get; private set; }
    }
}
