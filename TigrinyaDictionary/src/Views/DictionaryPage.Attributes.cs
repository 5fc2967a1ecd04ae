using Dictinary.Service.Models;
using Dictinary.Service.Repository;
using Dictinary.Service.Utility;
using Dictionary.Core.Models;
using Rg.Plugins.Popup.Pages;
using System.ComponentModel;
using TigrinyaDictionary.Dependency.AMH;
using TigrinyaDictionary.Dependency.IOS;
using TigrinyaDictionary.Dependency.TI;
using TigrinyaDictionary.HelperClasses;
using TigrinyaDictionary.Resources;
using TigrinyaDictionary.Views.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [System.ComponentModel.DesignTimeVisible(true)]
    [XamlFilePath("Views\\DictionaryPage.xaml")]
    public partial class DictionaryPage : ContentPage
    {
    }
}
