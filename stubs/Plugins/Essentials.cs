// Stand-in for Xamarin.Essentials: the served package throws off a device, so these are the
// members the app calls, on a plain device. Preferences are kept in a file under
// LocalApplicationData, as a phone keeps them; opening a link, sharing and speaking print what
// the phone would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Unlike Xamarin.Essentials, which keeps preferences in the platform store (SharedPreferences
    /// on Android), this stub keeps them in a text file, and setting a string to null stores an
    /// empty value here instead of removing the key.
    /// </summary>
    public static class Preferences
    {
        private static readonly object fileLock = new object();

        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "preferences.txt");

        public static string Get(string key, string defaultValue)
        {
            return Load().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static bool Get(string key, bool defaultValue)
        {
            return Load().TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;
        }

        public static void Set(string key, string value)
        {
            Update(values => values[key] = value);
        }

        public static void Set(string key, bool value)
        {
            Update(values => values[key] = value.ToString());
        }

        public static void Remove(string key)
        {
            Update(values => values.Remove(key));
        }

        /// <summary>
        /// One "key=value" a line; a value holds no line break.
        /// </summary>
        private static Dictionary<string, string> Load()
        {
            lock (fileLock)
            {
                return File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(line => line.Split(new[] { '=' }, 2)).ToDictionary(parts => parts[0], parts => parts[1])
                    : new Dictionary<string, string>();
            }
        }

        private static void Update(Action<Dictionary<string, string>> change)
        {
            lock (fileLock)
            {
                var values = Load();
                change(values);
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
            }
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        /// <summary>
        /// No browser opens in this stub: the link is only printed, the launch mode is ignored, and
        /// the call always reports true.
        /// </summary>
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"[browser] opens {uri}");
            return Task.FromResult(true);
        }
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
        public string Title { get; set; }
        public string Subject { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"[share] {request.Title}: {request.Subject} {request.Uri}");
            return Task.CompletedTask;
        }
    }

    public class Locale
    {
        public string Language { get; set; }
        public string Name { get; set; }
    }

    public class SpeechOptions
    {
        public float? Volume { get; set; }
        public float? Pitch { get; set; }
        public Locale Locale { get; set; }
    }

    public static class TextToSpeech
    {
        /// <summary>
        /// The voices of this device: one for each language the runtime knows.
        /// </summary>
        public static Task<IEnumerable<Locale>> GetLocalesAsync()
        {
            return Task.FromResult(CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .Where(culture => culture.TwoLetterISOLanguageName.Length == 2)
                .Select(culture => new Locale { Language = culture.TwoLetterISOLanguageName, Name = culture.EnglishName }));
        }

        /// <summary>
        /// Nothing is spoken in this stub: the text is only printed, and Volume and Pitch are
        /// ignored.
        /// </summary>
        public static Task SpeakAsync(string text, SpeechOptions options)
        {
            Console.WriteLine($"[speech] says \"{text}\" in {options?.Locale?.Name ?? "the default voice"}");
            return Task.CompletedTask;
        }
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform(Xamarin.Forms.Device.Android);

        public static DevicePlatform iOS { get; } = new DevicePlatform(Xamarin.Forms.Device.iOS);

        internal static DevicePlatform Create(string name) => new DevicePlatform(name);

        public bool Equals(DevicePlatform other) => name == other.name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// The platform Xamarin.Forms runs on.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Create(Xamarin.Forms.Device.RuntimePlatform);
    }
}
