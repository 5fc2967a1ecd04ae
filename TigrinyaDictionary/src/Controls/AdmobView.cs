/*
 * Defines a Xamarin.Forms view whose AdUnitId string is a bindable property, empty by default, so
 * XAML or bindings can set it.
 */
using Xamarin.Forms;

namespace TigrinyaDictionary.Controls
{
    public class AdMobView : View
    {
        public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create("AdUnitId", typeof(string), typeof(AdMobView), string.Empty);
        public string AdUnitId
        {
            get { return (string)GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }
    }
}
