/*
 * Declares a contract that takes a file name and a database name and returns a local file path as
 * a string.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using TigrinyaDictionary.Droid;
using TigrinyaDictionary.Controls;
using TigrinyaDictionary;
using Android.Graphics;
using TigrinyaDictionary.Droid.Generic;

namespace TigrinyaDictionary.Droid.Generic {
    public interface IFileAccessHelper {
        string GetLocalFilePath(string fileName, string databaseName);
    }
}
