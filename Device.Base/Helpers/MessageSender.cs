/*
 * Wraps publishing on a Prism event aggregator, so callers can report a success, a notice, an
 * error or an exception in one call. Each method fetches its event type from the aggregator passed
 * in and publishes once.
 */
using System;
using Device.Base.Events;
using Device.Base.Messages;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Device.Base.Helpers
{
    public static class MessageSender
    {
        public static void SendSuccess(IEventAggregator ag, string title, string message)
        {
            RaiseSuccessEvent evt = ag.GetEvent<RaiseSuccessEvent>();
            evt.Publish(new SuccessMessage { Title = title, Message = message });
        }

        public static void SendNotification(IEventAggregator ag, string title, string message)
        {
            RaiseNotifyEvent evt = ag.GetEvent<RaiseNotifyEvent>();
            evt.Publish(new NotifyMessage { Title = title, Message = message });
        }

        public static void SendErrorMessage(IEventAggregator ag, string title, string message)
        {
            RaiseErrorMessage evt = ag.GetEvent<RaiseErrorMessage>();
            evt.Publish(new ErrorMessage { Title = title, Message = message });
        }

        public static void SendException(IEventAggregator ag, string title, Exception ex)
        {
            RaiseErrorException evt = ag.GetEvent<RaiseErrorException>();
            var exception = ex;
            // Walks to the innermost exception so subscribers see the root cause. For example, a
            // TargetInvocationException wrapping an IOException publishes the IOException. ex must
            // not be null.
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            evt.Publish(exception);
        }
    }
}
