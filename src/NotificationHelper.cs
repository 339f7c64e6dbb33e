using Notifications.Wpf;
using System;

namespace ObriRa.Common
{
    /// <summary>
    /// 通知窗口帮助类
    /// </summary>
    public class NotificationHelper
    {
        /// <summary>
        /// The default Lazy mode is thread-safe, so concurrent first calls still build only one
        /// NotificationManager, and every helper below shares it.
        /// </summary>
        static readonly Lazy<NotificationManager> lazy_notificationManager = new Lazy<NotificationManager>(() => new NotificationManager());
        /// <summary>
        /// 通知窗口管理类
        /// </summary>
        public static NotificationManager NotificationMg => lazy_notificationManager.Value;
        public static void NotificationShowInfo(string title, string message,TimeSpan? time= null)
        {
            NotificationContent content = new NotificationContent()
            {
                Title = title,
                Message = message,
                Type = NotificationType.Information
            };
            // Information stays up one second unless the caller gives a time.
            if (time == null)
            {
                time = TimeSpan.FromSeconds(1);
            }
            NotificationMg.Show(content, areaName: "notificationArea", expirationTime: time);
        }
        /// <summary>
        /// 通知窗体
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">信息内容</param>
        public static void NotificationShowMsg(string title, string message)
        {
            NotificationContent content = new NotificationContent() {
               Title = title,Message = message,Type = NotificationType.Information,
            };
            // Every helper targets the NotificationArea named "notificationArea", so renaming that
            // area in the view means changing all five calls. Info messages always close after one
            // second.
            NotificationMg.Show(content, areaName: "notificationArea", expirationTime: TimeSpan.FromSeconds(1));
        }
        /// <summary>
        /// 通知成功窗体
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">信息内容</param> 
        /// <param name="time">显示秒 默认1秒</param>
        public static void NotificationShowSuccess(string title, string message,TimeSpan? time= null)
        {
            NotificationContent content = new NotificationContent()
            {
                Title = title,
                Message = message,
                Type = NotificationType.Success
            };          
            // A null time means the caller gave no duration, so success messages fall back to one
            // second.
            if (time == null)
            {
                time = TimeSpan.FromSeconds(1);
            }
            NotificationMg.Show(content, areaName: "notificationArea", expirationTime: time);
        }
        /// <summary>
        /// 通知警告窗体
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">信息内容</param>
        /// <param name="time">显示时间</param>
        public static void NotificationShowWarning(string title, string message,TimeSpan? time= null)
        {
            NotificationContent content = new NotificationContent()
            {
                Title = title,
                Message = message,
                Type = NotificationType.Warning
            };        
            // Warnings default to two seconds, twice the info and success time, so they stay
            // readable longer.
            if (time == null)
            {
                time = TimeSpan.FromSeconds(2);
            }
            NotificationMg.Show(content, areaName: "notificationArea", expirationTime: time);
        }
        /// <summary>
        /// 通知错误窗体
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">信息内容</param>     
        /// <param name="time">显示时间</param>
        public static void NotificationShowError(string title, string message, TimeSpan? time = null)
        {
            NotificationContent content = new NotificationContent()
            {
                Title = title,
                Message = message,
                Type = NotificationType.Error
            };
            // Errors also default to two seconds; pass a longer TimeSpan for messages that need
            // more reading time.
            if(time == null)
            {
                time = TimeSpan.FromSeconds(2);
            }
            NotificationMg.Show(content, areaName: "notificationArea", expirationTime: time);
        }
    }
}
