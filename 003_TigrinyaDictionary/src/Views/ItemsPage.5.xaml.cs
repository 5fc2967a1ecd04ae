using System.ComponentModel;
using Xamarin.Forms;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
	public partial class ItemsPage : ContentPage
	{
    }
}
