/*
 * Contract for notifications: initialize, send with a delivery time, receive, and an event raised
 * for received notifications.
 */
using System;

namespace TigrinyaDictionary.Services
{
    public interface INotificationManager
    {
        event EventHandler NotificationReceived;
        void Initialize();
        void SendNotification(string title, string message, DateTime notifyTime);
        void ReceiveNotification(string title, string message);
    }
}
