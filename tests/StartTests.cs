/*
 * Checks the app as TestApp starts it: a word of the day from the seeded database on the home
 * page, word-of-the-day inserts once every word has been used, the database copy into the data
 * folder, notification delivery, and the chat editor's renderer. All tests share one launched app,
 * its data folder under XDG_DATA_HOME, the DependencyService and the console output collected in
 * TestApp.Printed, so some of them change state the others then see.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics.Drawables;
using TigrinyaDictionary;
using TigrinyaDictionary.Controls;
using TigrinyaDictionary.Droid;
using TigrinyaDictionary.Droid.Generic;
using TigrinyaDictionary.Droid.Renderers;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Services;
using TigrinyaDictionary.Services.WordOfTheDayServices;
using TigrinyaDictionary.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        public StartTests()
        {
            // Reading Phone runs the Lazy start once: it makes the temp data folder, points
            // XDG_DATA_HOME at it, redirects the console into Printed and launches the phone
            // before any test body runs.
            _ = TestApp.Phone;
        }

        [Fact]
        public async Task StartOpensHomeWithAWordOfTheDayFromTheSeed()
        {
            var home = TestApp.Home;
            // The file exists only because startup copied the database into the fresh data folder.
            Assert.True(File.Exists(Path.Combine(TestApp.DataFolder, "DictionaryG.db")));

            // The section turns visible after asynchronous loading, so Until polls it every 100 ms
            // for up to five seconds.
            await TestApp.Until(() => TestApp.Field<View>(home, "WordOfTheDaySection").IsVisible);
            var word = TestApp.Field<Label>(home, "WordOfTheDay").Text;
            var seeded = await App.Database.GetEnglishWordsListAsync();
            var stored = await App.Database.GetWordOfTheDayListAsync();
            // The shown text must be the English word that some stored word-of-the-day row points
            // to through its WordId.
            Assert.Contains(stored, day => seeded.Single(w => w.Id == day.WordId).Word == word);
            // The date part is today's date formatted as dd-MM-yyyy, with the alarm at 08:00.
            Assert.Contains("[alarm] set for " + DateTime.Now.ToString("dd-MM-yyyy") + " 08:00", TestApp.Printed);
        }

        [Fact]
        public async Task OnceEveryWordHasBeenWordOfTheDayTheLastOneStays()
        {
            var service = DependencyService.Get<IWordOfTheDayService>();
            var stored = await App.Database.GetWordOfTheDayListAsync();
            // Every English word that has not yet been a word of the day is inserted, so
            // afterwards all seeded words are used.
            foreach (var word in (await App.Database.GetEnglishWordsListAsync()).Where(w => !stored.Any(day => day.WordId == w.Id)))
            {
                Assert.True(await service.InsertWordOfTheDayDetailAsync(new WordOfTheDay { WordId = word.Id, EnglishWordId = word.Id }));
            }
            var last = (await App.Database.GetWordOfTheDayListAsync()).Last();
            // With every word used, inserting the last stored row again reports false.
            Assert.False(await service.InsertWordOfTheDayDetailAsync(last));

            // A new ItemsPage, sent Appearing, then shows that last stored word.
            var home = await TestApp.Appear(new ItemsPage());
            var seeded = await App.Database.GetEnglishWordsListAsync();
            Assert.Equal(seeded.Single(w => w.Id == last.WordId).Word, TestApp.Field<Label>(home, "WordOfTheDay").Text);
        }

        [Fact]
        public void CopiesTheDatabaseOnlyWhereThereIsNone()
        {
            var path = Path.Combine(TestApp.DataFolder, "DictionaryG.db");
            var inUse = File.ReadAllBytes(path);
            Assert.Equal(path, new FileAccessHelper().GetLocalFilePath("DictionaryG.db"));
            // With a database already present, the helper returns its path and leaves the file's
            // bytes unchanged.
            Assert.Equal(inUse, File.ReadAllBytes(path));

            var fresh = Path.Combine(Path.GetTempPath(), "tigrinya-fresh-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(fresh);
            // An empty folder as XDG_DATA_HOME makes the helper find no database, so it copies the
            // one under Assets next to the test binaries.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", fresh);
            try
            {
                var copied = new FileAccessHelper().GetLocalFilePath("DictionaryG.db");
                Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets", "DictionaryG.db")), File.ReadAllBytes(copied));

                // An asset that can't be copied is reported, and leaves no file behind.
                Assert.Throws<Exception>(() => new FileAccessHelper().GetLocalFilePath("Missing.db"));
                Assert.Equal(new[] { copied }, Directory.GetFiles(fresh));
            }
            finally
            {
                // Restores the shared data folder for later tests.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", TestApp.DataFolder);
            }
        }

        [Fact]
        public async Task DeliversANotificationDueNowAndHomeShowsIt()
        {
            // The cast to the Android manager gives access to its NotificationReceived event.
            var manager = (AndroidNotificationManager)DependencyService.Get<INotificationManager>();
            NotificationEventArgs received = null;
            EventHandler handler = (sender, e) => received = (NotificationEventArgs)e;
            manager.NotificationReceived += handler;
            try
            {
                // Later checks read only the output printed after this point.
                var start = TestApp.Printed.Length;
                manager.SendNotification("Word", "later", DateTime.Now.AddHours(1));
                // One notification is due an hour ahead, the other a minute ago; only the past one
                // is expected now.
                manager.SendNotification("Word", "house", DateTime.Now.AddMinutes(-1));
                await TestApp.Until(() => received != null);
                Assert.Equal(("Word", "house"), (received.Title, received.Message));
                await TestApp.Until(() => TestApp.Printed.Substring(start).Contains("[alert] Notification"));
                Assert.Contains("[notification] Word: house", TestApp.Printed.Substring(start));
                // The future notification must not have been printed in this window.
                Assert.DoesNotContain("[notification] Word: later", TestApp.Printed.Substring(start));
            }
            finally
            {
                // Unsubscribes so the handler does not outlive the test on the shared manager.
                manager.NotificationReceived -= handler;
            }
        }

        [Fact]
        public void TheChatEditorGetsItsPlaceholderRoundedBorderAndFiveLines()
        {
            Assert.Equal(typeof(CustomEditorRenderer), Registrar.Registered.GetHandlerType(typeof(ExtendedEditorControl)));
            var editor = new ExtendedEditorControl { Placeholder = "Ask", PlaceholderColor = Color.Red, HasRoundedCorner = true };
            var renderer = new CustomEditorRenderer(Android.App.Application.Context);
            renderer.SetElement(editor);

            // Color.Red becomes the ARGB hex #FFFF0000, and the editor is capped at five lines.
            Assert.Equal(("Ask", "#FFFF0000", 5), (renderer.Control.Hint, renderer.Control.HintTextColor.ToString(), renderer.Control.MaxLines));
            var border = Assert.IsType<GradientDrawable>(renderer.Control.Background);
            Assert.Equal((10f, 2), (border.CornerRadius, border.StrokeWidth));

            editor.Placeholder = "Ask again";
            editor.HasRoundedCorner = false;
            // Property changes after SetElement reach the native control: the hint updates and the
            // rounded background is removed.
            Assert.Equal("Ask again", renderer.Control.Hint);
            Assert.IsNotType<GradientDrawable>(renderer.Control.Background);
        }
    }
}
