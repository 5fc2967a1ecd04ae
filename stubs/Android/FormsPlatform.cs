// Stand-in for Xamarin.Forms.Platform.Android, which needs an Android device: Forms.Init puts a
// platform stand-in into Device.PlatformServices, registers the system resources and the app's
// [assembly: Dependency] and [assembly: ExportRenderer] attributes; an activity loads the app;
// EditorRenderer keeps its EditText in step with the Editor it draws.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Widget;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            application.SendStart();
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    /// <summary>
    /// What the platform holds of each renderer it makes.
    /// </summary>
    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public class EditorRenderer : IVisualElementRenderer
    {
        private readonly Context context;

        public EditorRenderer(Context context)
        {
            this.context = context;
        }

        public EditText Control { get; private set; }

        public Editor Element { get; private set; }

        /// <summary>
        /// What the platform calls when the renderer takes an element to draw.
        /// </summary>
        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
            }
            Element = (Editor)element;
            Control = Control ?? new EditText(context);
            OnElementChanged(new ElementChangedEventArgs<Editor>(oldElement, Element));
            Element.PropertyChanged += OnElementPropertyChanged;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            if (e.NewElement != null)
            {
                Control.Text = e.NewElement.Text;
            }
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Editor.TextProperty.PropertyName)
            {
                Control.Text = Element.Text;
            }
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color color)
        {
            return new global::Android.Graphics.Color((byte)(color.R * 255), (byte)(color.G * 255), (byte)(color.B * 255), (byte)(color.A * 255));
        }
    }

    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    /// <summary>
    /// The platform as Xamarin.Forms sees it. The phone has one thread of its own for the
    /// interface, so work for the main thread runs where it is handed in.
    /// </summary>
    public class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light here; on Android the value follows the phone's theme setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            // Runs before BeginInvokeOnMainThread returns, whereas Android queues the action on
            // the UI thread to run later.
            action();
        }

        public Ticker CreateTicker()
        {
            return new TimerTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        /// <summary>
        /// Android's text sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                default:
                    return 14;
            }
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Always zero by zero, whereas Android measures the native view.
            return new SizeRequest(new Size(0, 0));
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                return new MemoryStream(await client.GetByteArrayAsync(uri));
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // Always throws here, whereas Android gives the app its own storage.
            throw new NotSupportedException("The phone stand-in keeps no isolated storage.");
        }

        public void OpenUriAction(Uri uri)
        {
            // Only prints the address, whereas Android opens it in an app that can show it.
            Console.WriteLine($"[browser] opens {uri}");
        }

        public void QuitApplication()
        {
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!callback())
                {
                    timer.Dispose();
                }
            }, null, interval, interval);
        }

        private class TimerTicker : Ticker
        {
            private Timer timer;

            protected override void EnableTimer()
            {
                timer = new Timer(_ => SendSignals(), null, 0, 16);
            }

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }
    }
}
