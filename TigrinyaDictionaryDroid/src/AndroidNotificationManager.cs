/*
 * Schedules notifications on Android. SendNotification packs the title and message into an Intent
 * aimed at AlarmHandler and sets a wake-up alarm for the given time. When the alarm fires,
 * AlarmHandler calls Show on the static Instance, which posts the notification and raises
 * NotificationReceived. Initialize must run first, because it sets both the manager that Show uses
 * and the Instance that the handler reaches.
 */
using System;
using Android.App;
using Android.Content;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services;

[assembly: Xamarin.Forms.Dependency(typeof(TigrinyaDictionary.Droid.AndroidNotificationManager))]
namespace TigrinyaDictionary.Droid
{
    /// <summary>
    /// Schedules the app's notifications with the phone's alarm, which posts them at their time;
    /// a time already past fires at once.
    /// </summary>
    public class AndroidNotificationManager : INotificationManager
    {
        private const string channelId = "default";
        public const string TitleKey = "title";
        public const string MessageKey = "message";

        /// <summary>
        /// Each alarm gets a new request code, so a later call makes a separate PendingIntent
        /// instead of UpdateCurrent replacing the extras of an earlier pending one.
        /// </summary>
        private int pendingIntentId;
        /// <summary>
        /// Increases with each Show, so every post is a new notification rather than replacing the
        /// last one.
        /// </summary>
        private int messageId;
        private NotificationManager manager;

        public event EventHandler NotificationReceived;

        public static AndroidNotificationManager Instance { get; private set; }

        public void Initialize()
        {
            manager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            Instance = this;
        }

        public void SendNotification(string title, string message, DateTime notifyTime)
        {
            var intent = new Intent(Application.Context, typeof(AlarmHandler));
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(MessageKey, message);

            var pendingIntent = PendingIntent.GetBroadcast(Application.Context, pendingIntentId++, intent, PendingIntentFlags.UpdateCurrent);
            var alarmManager = (AlarmManager)Application.Context.GetSystemService(Context.AlarmService);
            // DateTimeOffset reads a DateTime of Local or Unspecified kind as local time, so 09:00
            // local becomes the UTC milliseconds of that moment.
            alarmManager.Set(AlarmType.RtcWakeup, new DateTimeOffset(notifyTime).ToUnixTimeMilliseconds(), pendingIntent);
        }

        public void ReceiveNotification(string title, string message)
        {
            // The sender is always null, so handlers get the content only from the event args.
            NotificationReceived?.Invoke(null, new NotificationEventArgs { Title = title, Message = message });
        }

        /// <summary>
        /// Posts the notification to the phone and tells the app it arrived.
        /// </summary>
        public void Show(string title, string message)
        {
            var notification = new Notification.Builder(Application.Context, channelId)
                .SetContentTitle(title)
                .SetContentText(message)
                .Build();
            manager.Notify(messageId++, notification);
            ReceiveNotification(title, message);
        }
    }

    /// <summary>
    /// Receives the alarm that SendNotification set.
    /// </summary>
    public class AlarmHandler : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // Works only after Initialize has set Instance; the extras read back are the ones put
            // under TitleKey and MessageKey.
            AndroidNotificationManager.Instance.Show(intent.GetStringExtra(AndroidNotificationManager.TitleKey), intent.GetStringExtra(AndroidNotificationManager.MessageKey));
        }
    }
}
