// Stand-in for Plugin.XamarinAppRating, which no registry here serves: a rating request is
// printed, as the store's rating sheet would open on a phone.
using System;
using System.Threading.Tasks;

namespace Plugin.XamarinAppRating
{
    public class AppRating
    {
        public Task PerformInAppRateAsync()
        {
            Console.WriteLine("[store] asks for a rating in the app");
            return Task.CompletedTask;
        }

        public Task PerformRatingOnStoreAsync(string packageName, string applicationId, string productId)
        {
            Console.WriteLine($"[store] opens the rating page of {packageName}");
            return Task.CompletedTask;
        }
    }

    public static class CrossAppRating
    {
        public static bool IsSupported => true;

        public static AppRating Current { get; } = new AppRating();
    }
}
