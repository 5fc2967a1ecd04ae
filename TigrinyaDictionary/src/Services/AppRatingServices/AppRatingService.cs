/*
 * Asks the user to rate the app, either inside the app or on its store page, and records in
 * Preferences that rating happened.
 */
using System;

using Plugin.XamarinAppRating;

using Xamarin.Essentials;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.AppRatingServices
{
    public class AppRatingService : IAppRatingService
    {
        const string androidPackageName = "com.companyname.TigrinyaDictionary";
        const string iOSApplicationId = "idYOUR_IOS_APP_ID";
        const string uwpProductId = "";

        public async Task RateAppInApp()
        {
            if (CrossAppRating.IsSupported)
            {
                await CrossAppRating.Current.PerformInAppRateAsync();
                // The flag is written only after the awaited prompt returns without throwing;
                // where rating is unsupported, neither the prompt nor the flag happens.
                Preferences.Set("application_rated", true);
            }
        }

        public async Task RateAppOnStore()
        {
            if (CrossAppRating.IsSupported)
            {
                await CrossAppRating.Current.PerformRatingOnStoreAsync(androidPackageName, iOSApplicationId, uwpProductId);
                // The same rule as the in-app path applies: unsupported platforms skip both steps.
                Preferences.Set("application_rated", true);
            }
        }
    }
}
