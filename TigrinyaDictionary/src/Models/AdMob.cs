using Xamarin.Forms;

namespace TigrinyaDictionary.Models
{
    /// <summary>
    /// Supplies the banner ad unit id for the running platform.
    /// </summary>
    public class AdMob : BindableObject
    {
        public string AdUnitId { get; set; }

        public AdMob()
        {
            // On platforms other than iOS and Android AdUnitId stays null.
            if (Device.RuntimePlatform == "iOS")
            {
                AdUnitId = "YOUR_IOS_AD_UNIT_ID"; //UNIT ID for IOS Platform
            }
            else if (Device.RuntimePlatform == "Android")
            {
                AdUnitId = "YOUR_ANDROID_AD_UNIT_ID"; //UNIT ID for Android Platform
            }
        }
    }
}
