/*
 * Sets up the application and its shared services. The constructor registers the word, definition,
 * billing, favorites, recent search, payment, rating, HTTP, word-of-the-day and message services
 * with the Xamarin.Forms DependencyService, then shows MainPage. The static Database property
 * opens a single DictionaryContext lazily, in a folder chosen by the runtime platform. On iOS a
 * helper builds a folder under Library; on Android PCLStorage's local storage folder is used.
 * Services such as MessageService go through App.Database for their queries, so they share this
 * one context.
 */
using Dictinary.Service.Services.AmharicWordServices;
using Dictinary.Service.Services.ArabicWordServices;
using Dictinary.Service.Services.EnglishWordServices;
using Dictinary.Service.Services.FrenchWordServices;
using Dictinary.Service.Services.GenericWordServices;
using Dictinary.Service.Services.GermanWordServices;
using Dictinary.Service.Services.ItalianWordServices;
using Dictinary.Service.Services.SomaliWordServices;
using Dictinary.Service.Services.SpanishWordServices;
using Dictinary.Service.Services.SwahiliWordServices;
using Dictinary.Service.Services.TigrinyaWordServices;
using Dictinary.Services.ChatGPTServices;
using PCLStorage;
using System;
using System.IO;
using TigrinyaDictionary.Data;
using TigrinyaDictionary.Services;
using TigrinyaDictionary.Services.AppRatingServices;
using TigrinyaDictionary.Services.EnglishWordServices;
using TigrinyaDictionary.Services.FavoriteServices;
using TigrinyaDictionary.Services.GeneralServices;
using TigrinyaDictionary.Services.HttpClientServices;
using TigrinyaDictionary.Services.InAppPurchases;
using TigrinyaDictionary.Services.PaymentServices;
using TigrinyaDictionary.Services.RecentSearchServices;
using TigrinyaDictionary.Services.WordOfTheDayServices;
using TigrinyaDictionary.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary
{
    public partial class App : Application
    {
        /// <summary>
        /// Public and static, so any code can read or replace this default of "Guest".
        /// </summary>
        public static string User = "Guest";

        /// <summary>
        /// Backing field for Database. It stays null until a first successful access on iOS or
        /// Android, and is reused after that because nothing shown resets it.
        /// </summary>
        private static DictionaryContext database;

        public App()
        {
            InitializeComponent();

            // Resolves the notification manager registered for the platform and initializes it
            // before any of the registrations below.
            DependencyService.Get<INotificationManager>().Initialize();
            // Registered by concrete type only, so callers resolve it as MockDataStore itself
            // rather than through an interface.
            DependencyService.Register<MockDataStore>();
            DependencyService.Register<IEnglishWordService, EnglishWordService>();
            DependencyService.Register<IEnglishWordDefinitionService, EnglishWordDefinitionService>();
            DependencyService.Register<IFrenchWordService, FrenchWordService>();
            DependencyService.Register<IFrenchWordDefinitionService, FrenchWordDefinitionService>();
            DependencyService.Register<IGermanWordService, GermanWordService>();
            DependencyService.Register<IGermanWordDefinitionService, GermanWordDefinitionService>();
            DependencyService.Register<ISpanishWordService, SpanishWordService>();
            DependencyService.Register<ISpanishWordDefinitionService, SpanishWordDefinitionService>();
            DependencyService.Register<IItalianWordService, ItalianWordService>();
            DependencyService.Register<IItalianWordDefinitionService, ItalianWordDefinitionService>();
            DependencyService.Register<IArabicWordService, ArabicWordService>();
            DependencyService.Register<IAmharicWordService, AmharicWordService>();
            DependencyService.Register<ISwahiliWordService, SwahiliWordService>();
            DependencyService.Register<ISomaliWordService, SomaliWordService>();
            DependencyService.Register<ITigrinyaWordService, TigrinyaWordService>();

            DependencyService.Register<IWordService, WordService>();

            DependencyService.Register<IBillingServices, BillingServices>();
            DependencyService.Register<IFavoriteWordService, FavoriteWordService>();
            DependencyService.Register<IRecentSearchWordService, RecentSearchWordService>();
            DependencyService.Register<IPaymentService, PaymentService>();
            DependencyService.Register<IGeneralService, GeneralService>();
            DependencyService.Register<IAppRatingService, AppRatingService>();

            DependencyService.Register<IHttpClientService, HttpClientService>();
            DependencyService.Register<IWordOfTheDayService, WordOfTheDayService>();

            DependencyService.Register<IMessageService, MessageService>();

            // Created last, after every registration, so services resolved while the page is built
            // are already available.
            MainPage = new MainPage();
        }

        /// <summary>
        /// Creates the context on first read and returns the same instance on later reads. Only the
        /// exact strings "iOS" and "Android" are handled; on any other platform the field stays
        /// null and null is returned.
        /// </summary>
        public static DictionaryContext Database
        {
            get
            {
                string databaseName = "DictionaryG.db";

                try
                {
                    if (database == null)
                    {
                        if (Device.RuntimePlatform == "iOS")
                        {
                            InitializeDatabaseForIOSDevices(databaseName);
                        }

                        if (Device.RuntimePlatform == "Android")
                        {
                            // PortablePath.Combine joins with the platform's separator, giving
                            // "DictionaryG.db" inside the app's local storage folder.
                            IFolder folder = FileSystem.Current.LocalStorage;
                            string databasePath = PortablePath.Combine(folder.Path, databaseName);

                            database = new DictionaryContext(databasePath); 
                            
                        }

                       
                    }

                    return database;
                }
                catch (Exception)
                {

                }

                // Reached only when building the path or the context throws. The exception is
                // discarded and the field is returned, still null if this was the first attempt,
                // so the next access tries again.
                return database;
            }
        }

        /// <summary>
        /// Builds the documents folder, then "..", then "Library", then "Database", which places
        /// the file in a Database folder inside Library next to Documents. It then assigns the
        /// shared field.
        /// </summary>
        private static void InitializeDatabaseForIOSDevices(string databaseName)
        {
            string folderName = "Database";
            string libraryPath = "Library";

            string LibraryFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "..", libraryPath);
            string FolderPath = Path.Combine(LibraryFolder, folderName);

            // CreateDirectory also creates any missing parent folders, so a missing Library folder
            // is not an error.
            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }


            database = new DictionaryContext(Path.Combine(FolderPath, databaseName));
        }

        /// <summary>
        /// Start, sleep and resume do no work, so the database is neither opened nor closed here,
        /// only on first access to Database.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
