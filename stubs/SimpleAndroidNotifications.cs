// Stand-in of Android's local notifications plug-in. No device stands behind it: it keeps the
// scheduled notifications, for a host to read.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        public static readonly List<(int id, TimeSpan delay, string title, string message)> Scheduled = new List<(int, TimeSpan, string, string)>();
        static int lastId;

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color color, NotificationIcon icon)
        {
            lastId++;
            Scheduled.Add((lastId, delay, title, message));
            return lastId;
        }

        public static void Cancel(int id)
        {
            Scheduled.RemoveAll(n => n.id == id);
        }
    }
}
