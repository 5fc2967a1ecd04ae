// Stand-in for Mono.Android, which needs an Android device: only the members the Android head
// (004) calls. Assets are read from the Assets folder copied beside the program; an alarm fires
// its broadcast on a timer at its time (at once for a time past), and both a set alarm and a
// posted notification are printed, as the phone's status bar would show them.
using System;
using System.IO;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.OS
{
    /// <summary>
    /// The saved state of an activity; a first start has none.
    /// </summary>
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// On a phone this merges the resource ids of the libraries; the stand-in has none.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string fileName)
        {
            // Reads a file from an Assets folder beside the program, whereas Android reads from
            // the assets packed in the app.
            return File.OpenRead(System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string NotificationService = "notification";
        public const string AlarmService = "alarm";

        private static readonly Android.App.NotificationManager notificationManager = new Android.App.NotificationManager();
        private static readonly Android.App.AlarmManager alarmManager = new Android.App.AlarmManager();

        public AssetManager Assets { get; } = new AssetManager();

        public object GetSystemService(string name)
        {
            return name == NotificationService ? notificationManager : name == AlarmService ? (object)alarmManager : null;
        }
    }

    public class Intent
    {
        private readonly System.Collections.Generic.Dictionary<string, string> extras = new System.Collections.Generic.Dictionary<string, string>();

        public Intent(Context context, Type receiverType)
        {
            ReceiverType = receiverType;
        }

        public Type ReceiverType { get; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.TryGetValue(name, out var value) ? value : null;
        }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// What the phone calls to start the activity.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }
    }

    public static class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class Notification
    {
        public string Title { get; private set; }
        public string Text { get; private set; }

        public class Builder
        {
            private readonly Notification notification = new Notification();

            public Builder(Context context, string channelId)
            {
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }

    public enum AlarmType
    {
        RtcWakeup
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728
    }

    public class PendingIntent
    {
        private PendingIntent(Context context, Intent intent)
        {
            Context = context;
            Intent = intent;
        }

        internal Context Context { get; }
        internal Intent Intent { get; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // requestCode and flags are ignored and every call makes a new object. On Android, the
            // same request code with UpdateCurrent gives back the existing PendingIntent with its
            // extras replaced.
            return new PendingIntent(context, intent);
        }
    }

    public class AlarmManager
    {
        /// <summary>
        /// Sends the broadcast at triggerAtMillis, milliseconds since 1970 in UTC.
        /// </summary>
        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            var triggerAt = DateTimeOffset.FromUnixTimeMilliseconds(triggerAtMillis);
            Console.WriteLine($"[alarm] set for {triggerAt.ToLocalTime():dd-MM-yyyy HH:mm}");
            var delay = triggerAt - DateTimeOffset.UtcNow;
            Timer timer = null;
            // type is ignored, and the alarm lives only as a timer in this process. Android keeps
            // the alarm in the system even after the app's process ends.
            timer = new Timer(_ =>
            {
                timer.Dispose();
                ((BroadcastReceiver)Activator.CreateInstance(operation.Intent.ReceiverType)).OnReceive(operation.Context, operation.Intent);
            }, null, delay > TimeSpan.Zero ? delay : TimeSpan.Zero, Timeout.InfiniteTimeSpan);
        }
    }

    public class NotificationManager
    {
        public void Notify(int id, Notification notification)
        {
            // id is ignored and each call prints a line; on Android, a second Notify with the same
            // id replaces the earlier notification.
            Console.WriteLine($"[notification] {notification.Title}: {notification.Text}");
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public byte A { get; }

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class GradientDrawable : Drawable
    {
        public float CornerRadius { get; private set; }
        public int StrokeWidth { get; private set; }
        public Color StrokeColor { get; private set; }

        public void SetCornerRadius(float radius)
        {
            CornerRadius = radius;
        }

        public void SetStroke(int width, Color color)
        {
            StrokeWidth = width;
            StrokeColor = color;
        }
    }
}

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
        }

        public Drawable Background { get; set; } = new Drawable();
    }
}

namespace Android.Widget
{
    public class EditText : Android.Views.View
    {
        public EditText(Context context) : base(context)
        {
        }

        public string Text { get; set; }
        public string Hint { get; set; }
        public Color HintTextColor { get; private set; }
        public int MaxLines { get; private set; } = int.MaxValue;

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
        }

        public void SetMaxLines(int maxLines)
        {
            MaxLines = maxLines;
        }
    }
}
