// Stand-in for the phone's notification service: keeps and prints the pending notifications.
using System;
using System.Collections.Generic;

public static class LocalPushNotification
{
    public static readonly List<(long delayInMilliSeconds, string title, string message)> pendingNotifications =
        new List<(long delayInMilliSeconds, string title, string message)>();

    public static void SendLocalPushNotification(long delayInMilliSeconds, string title, string message, string data)
    {
        pendingNotifications.Add((delayInMilliSeconds, title, message));
        Console.WriteLine("Notification scheduled in " + delayInMilliSeconds + " ms: " + title + " - " + message);
    }

    public static void CancelAllLocalNotifications()
    {
        Console.WriteLine("Notifications cancelled: " + pendingNotifications.Count);
        pendingNotifications.Clear();
    }
}
