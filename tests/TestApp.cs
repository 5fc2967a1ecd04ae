using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Device;
using TigrinyaDictionary.Views;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms' DependencyService, Application.Current and Device are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The app, started once for the whole run on a fresh data folder, as the phone starts it.
    /// </summary>
    public static class TestApp
    {
        private static readonly StringBuilder printed = new StringBuilder();

        private static readonly Lazy<Phone> phone = new Lazy<Phone>(() =>
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "tigrinya-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            Console.SetOut(TextWriter.Synchronized(new StringWriter(printed)));
            var started = new Phone();
            started.Launch();
            Task.Delay(1000).Wait();
            return started;
        });

        public static string DataFolder { get; private set; }

        public static Phone Phone => phone.Value;

        public static MainPage Root => Phone != null ? (MainPage)Application.Current.MainPage : null;

        /// <summary>
        /// Home as the app built it at the start.
        /// </summary>
        public static ItemsPage Home => (ItemsPage)Field<System.Collections.Generic.Dictionary<int, NavigationPage>>(Root, "MenuPages")[0].RootPage;

        /// <summary>
        /// Runs the phone's commands, as a user works the screen, and what they printed.
        /// </summary>
        public static async Task<string> Do(params string[] commands)
        {
            var start = Printed.Length;
            foreach (var command in commands)
            {
                await Phone.Run(command);
                await Phone.Settle();
            }
            return Printed.Substring(start);
        }

        /// <summary>
        /// Picks a menu entry; the menu stays open when the entry's page is already shown, and
        /// the user then closes it.
        /// </summary>
        public static async Task<Page> Open(string menuEntry)
        {
            await Do("menu", "tap " + menuEntry);
            Root.IsPresented = false;
            await Phone.Settle();
            return Phone.VisiblePage;
        }

        public static string Printed
        {
            get
            {
                lock (printed)
                {
                    return printed.ToString();
                }
            }
        }

        /// <summary>
        /// Shows a page as the phone does and waits for what its Appearing starts.
        /// </summary>
        public static async Task<T> Appear<T>(T page) where T : Page
        {
            _ = Phone;
            page.SendDisappearing();
            page.SendAppearing();
            await Phone.Settle();
            return page;
        }

        /// <summary>
        /// Waits up to five seconds for a condition the app's own work makes true.
        /// </summary>
        public static async Task Until(Func<bool> condition)
        {
            for (var i = 0; i < 50 && !condition(); i++)
            {
                await Task.Delay(100);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// A named view or field of a page, which the XAML keeps private.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Calls an event handler of a page, as its view would.
        /// </summary>
        public static async Task Raise(object owner, string handler, object sender = null, EventArgs args = null)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(owner, new[] { sender, args ?? EventArgs.Empty });
            await Phone.Settle();
        }
    }
}
