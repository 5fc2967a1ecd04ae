/*
 * Fills the page's recently searched and favorite word lists and the word-of-the-day label from
 * three injected services. GetRecentSearchedWords binds at most five entries of each list and
 * shows each heading only when its list has entries. SetWordOfTheDayDetails formats the latest
 * word of the day into the label and shows an alert if that fails.
 */
using System;
using System.Linq;
using TigrinyaDictionary;
using TigrinyaDictionary.Models;
using TigrinyaDictionary.Views;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Net.Http;
using TigrinyaDictionary.Services;
using Essentials = Xamarin.Essentials;
using System.Dynamic;

namespace TigrinyaDictionary.Views
{
	public partial class ItemsPage : ContentPage
	{
		async Task GetRecentSearchedWords()
		{
			try
			{
				var recentSearchList = await _iRecentSearchWordService.GetRecentSearchListAsync();
				var favoritesList = await _iFavoriteWordService.GetFavoritesListAsync();
				// Only the first five entries are bound, so a list of eight shows five and a list
				// of three shows all three.
				RecentlySearchedWordsList.ItemsSource = recentSearchList?.Take(5);
				FavoriteWordsList.ItemsSource = favoritesList?.Take(5);
				// Heading visibility uses the full list's count, not the five bound entries.
				if (recentSearchList.Count > 0)
				{
					RecentlySearchLabel.IsVisible = true;
				}
				else
				{
					RecentlySearchLabel.IsVisible = false;
				}
				if (favoritesList.Count > 0)
				{
					FavoriteWordsLabel.IsVisible = true;
				}
				else
				{
					FavoriteWordsLabel.IsVisible = false;
				}
			}
			catch (System.Exception ex)
			{
				// Rethrows with the original message first, so the caller learns this list setup
				// step failed.
				throw new Exception($"{ex.Message} an error while setting the recently searched and favorite list view.");
			}
		}

		async void SetWordOfTheDayDetails()
		{
			try
			{
				WordOfTheDay.Text = WordOfTheDayBusinessLogic.FormatWordOfTheDayInfo(await _iWordOfTheDayService.GetRecentWordOfTheDayAsync());
			}
			catch (Exception ex)
			{
				// Shown rather than rethrown, as this method is async void.
				await DisplayAlert("Alert", $"{ex.Message} an error while displaying notification", "OK");
			}
		}
	}
}
