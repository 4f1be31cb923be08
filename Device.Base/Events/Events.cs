/*
 * Declares the Prism pub/sub event types through which components exchange success, notice and
 * error reports, dialog and wizard requests, cursor changes and refresh requests. Each class is an
 * empty marker whose generic argument fixes the payload. Publishers and subscribers meet by
 * fetching the same class from an IEventAggregator, as MessageSender does.
 */
using Device.Base.Messages;
using Microsoft.Practices.Prism.PubSubEvents;
using System;

namespace Device.Base.Events
{
    public class RaiseSuccessEvent : PubSubEvent<SuccessMessage>
    {

    }

    public class RaiseNotifyEvent : PubSubEvent<NotifyMessage>
    {

    }

    public class RaiseErrorException : PubSubEvent<Exception>
    {

    }

    public class RaiseErrorMessage : PubSubEvent<ErrorMessage>
    {

    }

    public class ConfirmationRequestEvent : PubSubEvent<ConfirmationMessage>
    {

    }

    /// <summary>
    /// Events with an object payload carry no typed data.
    /// </summary>
    public class CloseAddSourceWizard : PubSubEvent<object>
    {

    }

    public class ShowDefaultCursorEvent : PubSubEvent<object>
    {

    }

    public class ShowWaitCursorEvent : PubSubEvent<object>
    {

    }
    
    public class ShowOpenFileDialogEvent : PubSubEvent<OpenFileMessage>
    {

    }

    public class ShowSaveFileDialogEvent : PubSubEvent<SaveFileMessage> 
    {

    }

    public class ShowInputBoxEvent : PubSubEvent<ShowInputBoxMessage> 
    {
        
    }

    public class ShowDeviceWizardEvent : PubSubEvent<ShowDeviceWizardMessage>
    {

    }

    public class RefreshScreenEvent : PubSubEvent<object>
    {

    }
}
