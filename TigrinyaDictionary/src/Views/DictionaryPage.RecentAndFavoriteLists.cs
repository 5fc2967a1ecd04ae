/*
 * Loads recent searches and favourite words from their services and shows up to five of each in
 * the page's two lists, hiding each list's heading when its source is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dictionary.Core.Models;
using Plugin.XamarinAppRating;

namespace TigrinyaDictionary.Views
{
    public partial class DictionaryPage : ContentPage
    {
        private async Task setRecentAndFavoriteListViewAsync()
        {
            try
            {
                // Both services are awaited one after the other, so favourites load only after
                // recent searches return.
                List<Recent> recentData = await _iRecentSearchWordService.GetRecentSearchListAsync();
                List<Favourite> favoriteData = await _iFavoriteWordService.GetFavoritesListAsync();
                RecentlySearchedWordsList.ItemsSource = recentData?.Take(5);
                FavoriteWordsList.ItemsSource = favoriteData?.Take(5);

                // Visibility follows the full list count, not the five items shown.
                if (recentData.Count > 0)
                {
                    RecentlySearchLabel.IsVisible = true;
                }
                else
                {
                    RecentlySearchLabel.IsVisible = false;
                }

                if (favoriteData.Count > 0)
                {
                    FavoriteWordsLabel.IsVisible = true;
                }
                else
                {
                    FavoriteWordsLabel.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying the original message plus
                // this context.
                throw new Exception(ex.Message + " an error while setting the recently searched and favorite list view.");
            }
        }
    }
}
