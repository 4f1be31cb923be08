using System.Windows; 

namespace Infragistics.Controls.Charts.Messaging
{
    /// <summary>
    /// A delegate used to handle incoming messages.
    /// </summary>
    /// <param name="message">The incoming message.</param>
    internal delegate void MessageEventHandler(Message message);
    /// <summary>
    /// Handler for a single message; the only difference from MessageEventHandler above is the
    /// parameter name.
    /// </summary>
    internal delegate void MessageHandlerEventHandler(Message m);

    /// <summary>
    /// A message passed between chart parts.
    /// </summary>
    internal class Message
    {
    }

    /// <summary>
    /// Which mouse button transition happened, up or down.
    /// </summary>
    internal enum MouseButtonAction
    {
        Up,
        Down
    }

    internal enum MouseButtonType
    {
        Left,
        Right
    }
}
