using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Local notifications and the store's rating page. The scheduled notifications are kept in
    /// notifications and logged as "[Notification] ...".
    /// </summary>
    public class SocialMgr : TSingleton<SocialMgr>
    {
        public List<(string title, string msg, DateTime time)> notifications { get; } = new List<(string title, string msg, DateTime time)>();

        public void Init()
        {
            Log.i("Init[SocialMgr]");
        }

        /// <summary>
        /// Cancels every pending notification.
        /// </summary>
        public void CleanNotification()
        {
            notifications.Clear();
        }

        /// <summary>
        /// Schedules a notification for the given local time.
        /// </summary>
        public void NotificationMessage(string title, string msg, DateTime time)
        {
            notifications.Add((title, msg, time));
            Log.i("[Notification] {0} {1} at {2}", title, msg, time);
        }

        public void OpenMarketRatePage()
        {
            Application.OpenURL("market://details?id=" + Application.identifier);
        }
    }
}
