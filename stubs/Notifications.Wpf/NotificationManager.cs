// Stand-in for the Notifications.Wpf package (not served here): only the members that
// ObriRa.Common.NotificationHelper calls. Show writes one line per notification to standard
// output instead of showing a toast.
using System;

namespace Notifications.Wpf
{
    public enum NotificationType
    {
        Information,
        Success,
        Warning,
        Error
    }

    public class NotificationContent
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public NotificationType Type { get; set; }
    }

    public class NotificationManager
    {
        public void Show(object content, string areaName = "", TimeSpan? expirationTime = null)
        {
            NotificationContent c = (NotificationContent)content;
            Console.WriteLine("{0} {1} {2}: {3} ({4}s)", areaName, c.Type, c.Title, c.Message, expirationTime?.TotalSeconds);
        }
    }
}
