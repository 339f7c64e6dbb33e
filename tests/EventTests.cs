/*
 * Drives MoveControlEvent with ref subscribers. Publish hands a single MoveInfo to each subscriber
 * in the order they subscribed, so a change made by one subscriber is seen by the next, and
 * UnSubscribe removes a handler from later publishes. When a subscriber throws, the exception is
 * written to Error.log and the subscribers after it are not called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 7: move requests passed between parts through MoveControlEvent.
    /// </summary>
    public class EventTests
    {
        [Fact]
        public void Publish_CallsSubscribersInOrder_ByRef_UntilUnsubscribed()
        {
            MoveControlEvent moveEvent = new MoveControlEvent();
            List<string> seen = new List<string>();
            // first adds 1 to MoveValue through the ref parameter; second then sees 6, which shows
            // that both work on the same value.
            RefAction<MoveInfo> first = (ref MoveInfo info) => { seen.Add("first " + info.MoveValue); info.MoveValue += 1; return true; };
            RefAction<MoveInfo> second = (ref MoveInfo info) => { seen.Add("second " + info.MoveValue + " " + info.axisName + " " + info.type); return true; };
            moveEvent.Subscribe(first);
            moveEvent.Subscribe(second);

            moveEvent.Publish(new MoveInfo("X", MoveType.RelativeMove, 5));
            moveEvent.UnSubscribe(first);
            // The constructor without a value leaves MoveValue at 0, as the third expected entry
            // shows.
            moveEvent.Publish(new MoveInfo("Y", MoveType.Stop));

            Assert.Equal(new[] { "first 5", "second 6 X RelativeMove", "second 0 Y Stop" }, seen);
        }

        [Fact]
        public void Publish_LogsAThrowingSubscriber_AndStopsThere()
        {
            MoveControlEvent moveEvent = new MoveControlEvent();
            bool laterCalled = false;
            moveEvent.Subscribe((ref MoveInfo info) => { throw new InvalidOperationException("motor X jammed"); });
            moveEvent.Subscribe((ref MoveInfo info) => { laterCalled = true; return true; });

            moveEvent.Publish(new MoveInfo("X", MoveType.Forward));

            // The exception does not escape Publish, yet the second subscriber is never reached.
            Assert.False(laterCalled);
            Assert.Contains("motor X jammed", LogTests.ReadLog("Error.log"));
        }
    }
}
