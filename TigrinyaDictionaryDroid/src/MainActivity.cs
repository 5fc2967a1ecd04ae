using Android.App;
using Android.OS;
using TigrinyaDictionary.Droid.Generic;

namespace TigrinyaDictionary.Droid
{
    /// <summary>
    /// The app's start: copies the bundled database on the first start, then loads the app.
    /// </summary>
    [Activity(Label = "Tigrinya Dictionary", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            new FileAccessHelper().GetLocalFilePath("DictionaryG.db");
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
