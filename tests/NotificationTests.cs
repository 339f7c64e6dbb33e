/*
 * Redirects standard output to capture the line NotificationManager.Show writes for each
 * NotificationHelper call. Checks the area, type, title, message and duration of each
 * notification.
 */
using System;
using System.IO;
using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 12: each NotificationHelper call shows its type in the view's area for its time.
    /// </summary>
    public class NotificationTests
    {
        [Fact]
        public void EachHelper_ShowsItsType_InTheArea_ForItsTime()
        {
            StringWriter shown = new StringWriter();
            TextWriter console = Console.Out;
            // Show writes to Console.Out, so swapping in a StringWriter captures every
            // notification in call order.
            Console.SetOut(shown);
            try
            {
                NotificationHelper.NotificationShowInfo("Info", "ready");
                NotificationHelper.NotificationShowInfo("Info", "slow", TimeSpan.FromSeconds(5));
                NotificationHelper.NotificationShowMsg("Msg", "sent");
                NotificationHelper.NotificationShowSuccess("Print", "done");
                NotificationHelper.NotificationShowWarning("Ink", "low");
                NotificationHelper.NotificationShowError("Head", "hot", TimeSpan.FromSeconds(10));
            }
            finally
            {
                // Restored in finally, so later tests write to the real console even if a call
                // throws.
                Console.SetOut(console);
            }

            // Without a time, each helper uses its own default: 1 second for info, message and
            // success, 2 for a warning. A TimeSpan that is passed in overrides the default.
            // NotificationShowMsg shows as Information, and every call targets notificationArea.
            Assert.Equal(new[]
            {
                "notificationArea Information Info: ready (1s)",
                "notificationArea Information Info: slow (5s)",
                "notificationArea Information Msg: sent (1s)",
                "notificationArea Success Print: done (1s)",
                "notificationArea Warning Ink: low (2s)",
                "notificationArea Error Head: hot (10s)",
            }, shown.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
