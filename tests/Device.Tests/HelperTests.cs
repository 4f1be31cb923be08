/*
 * Tests the shared helpers: MessageSender publishing each message kind on its own event,
 * ValidatingViewModel's error tracking, error publishing and busy state, CultureChangeHelper
 * switching the UI language, and GetSortedEnumNames. The nested ViewModel exposes the base class's
 * protected members so the tests can call them, and records each OnErrorsChanged call. Each test
 * makes its own EventAggregator, so one test's subscribers see nothing published by another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Device.Base.BaseClasses;
using Device.Base.Events;
using Device.Base.Helpers;
using Device.Base.Messages;
using Device.Base.Types;
using Device.Resources.Resources;
using Microsoft.Practices.Prism.PubSubEvents;
using Xunit;

namespace Device.Tests
{
    /// <summary>
    /// Messages through the event aggregator, the view models' error and busy state, culture and
    /// enum helpers.
    /// </summary>
    public class HelperTests
    {
        /// <summary>
        /// Null is passed for the first and third base arguments, so only the aggregator is in use.
        /// </summary>
        private class ViewModel : ValidatingViewModel
        {
            public readonly List<string> ChangedErrors = new List<string>();

            public ViewModel(IEventAggregator ag) : base(null, ag, null)
            {
            }

            public int Value { get; set; }
            public void Fail(string message) => ErrorMessage = message;
            /// <summary>
            /// The expression names the property, so the errors are recorded under "Value".
            /// </summary>
            public void Errors(params string[] errors) => SetErrors(() => Value, errors);
            public void Clear() => ClearErrors(() => Value);
            public void Run(Action action) => ExecuteBackgroundProcess(action);
            /// <summary>
            /// Overridden to record the property names, which the error test compares.
            /// </summary>
            protected override void OnErrorsChanged(string propertyName) => ChangedErrors.Add(propertyName);
        }

        [Fact]
        public void MessageSenderPublishesEachKindOfMessage()
        {
            var ag = new EventAggregator();
            var received = new List<object>();
            ag.GetEvent<RaiseSuccessEvent>().Subscribe(m => received.Add(m));
            ag.GetEvent<RaiseNotifyEvent>().Subscribe(m => received.Add(m));
            ag.GetEvent<RaiseErrorMessage>().Subscribe(m => received.Add(m));
            ag.GetEvent<RaiseErrorException>().Subscribe(m => received.Add(m));

            MessageSender.SendSuccess(ag, "t1", "m1");
            MessageSender.SendNotification(ag, "t2", "m2");
            MessageSender.SendErrorMessage(ag, "t3", "m3");
            var inner = new InvalidOperationException("inner");
            // The exception is nested twice so the test can see which level gets published.
            MessageSender.SendException(ag, "t4", new Exception("outer", new Exception("middle", inner)));

            // Messages are compared by value, so the published objects need only match in title
            // and message.
            Assert.Equal(new SuccessMessage { Title = "t1", Message = "m1" }, received[0]);
            Assert.Equal(new NotifyMessage { Title = "t2", Message = "m2" }, received[1]);
            Assert.Equal(new ErrorMessage { Title = "t3", Message = "m3" }, received[2]);
            // For an exception, the innermost one is published as the same instance, not the outer
            // wrapper.
            Assert.Same(inner, received[3]);
        }

        [Fact]
        public void ValidatingViewModelTracksErrorsAndPublishesItsErrorMessageOnce()
        {
            var ag = new EventAggregator();
            var published = new List<Exception>();
            ag.GetEvent<RaiseErrorException>().Subscribe(published.Add);
            var vm = new ViewModel(ag);

            // Setting and clearing each raise OnErrorsChanged once for Value, which gives the two
            // entries asserted below.
            vm.Errors("too big");
            Assert.True(vm.HasErrors);
            vm.Clear();
            Assert.False(vm.HasErrors);
            Assert.Equal(new[] { "Value", "Value" }, vm.ChangedErrors);

            // Setting the same message twice publishes a single exception, whose Message is that
            // text.
            vm.Fail("broken");
            vm.Fail("broken");
            Assert.Equal("broken", vm.ErrorMessage);
            Assert.Single(published);
            Assert.Equal("broken", published[0].Message);
        }

        [Fact]
        public void BackgroundProcessKeepsTheViewModelBusyUntilItEnds()
        {
            var vm = new ViewModel(new EventAggregator());
            var changed = new List<string>();
            vm.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            var release = new ManualResetEventSlim();

            // The action blocks on the event, so IsBusy can be seen true after Run returns while
            // the work runs on another thread.
            vm.Run(() => release.Wait());
            Assert.True(vm.IsBusy);
            release.Set();
            // Waits at most five seconds for the process to end, so a hung action fails the
            // asserts instead of stalling the run.
            SpinWait.SpinUntil(() => !vm.IsBusy, 5000);

            Assert.False(vm.IsBusy);
            // The start and the end of the busy state each raise IsBusy before Cursor.
            Assert.Equal(new[] { "IsBusy", "Cursor", "IsBusy", "Cursor" }, changed);
        }

        [Fact]
        public void ChangeCultureSwitchesTheLanguageButKeepsTheFormats()
        {
            // A failure on the thread is kept and reported after Join, so it fails the test.
            Exception failure = null;
            // A thread of its own keeps these culture changes away from the thread that runs other
            // tests.
            var thread = new Thread(() =>
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    // "auto" leaves the en-US UI culture in place.
                    CultureChangeHelper.ChangeCulture("auto");
                    Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);

                    CultureChangeHelper.ChangeCulture("de");
                    Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal("de", DeviceStrings.Culture?.Name);
                    // The UI language and the resource class move to German, but the formatting
                    // culture keeps en-US's decimal point.
                    Assert.Equal(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                    // Mono's event log in a folder it cannot make fails as Windows' does for an
                    // unregistered source: an unknown culture still keeps the one in use.
                    Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:/proc/none");
                    CultureChangeHelper.ChangeCulture("xx");
                    Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    // Clears the process-wide variable and the static resource culture so later
                    // tests start from the defaults.
                    Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                    DeviceStrings.Culture = null;
                }
            });
            thread.Start();
            thread.Join();
            Assert.Null(failure);
        }

        [Fact]
        public void GetSortedEnumNamesSortsByNameAndRefusesOtherTypes()
        {
            var names = new GetSortedEnumNames();
            // Names come back in alphabetical order.
            Assert.Equal(new[] { "Eight", "Fifteen", "Thirty", "Twenty" }, names.GetNames(typeof(DemandPeriod)));
            // Types that are not enums, and null, are both refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => names.GetNames(typeof(string)));
            Assert.Throws<ArgumentException>(() => names.GetNames(null));
        }
    }
}
