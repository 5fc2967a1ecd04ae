using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using TigrinyaDictionary.Models;
using Xamarin.Essentials;

namespace TigrinyaDictionary.Views
{
    public partial class Favorites : ContentPage
    {

        public Favorites()
        {
            InitializeComponent();

            //check if in offline mode
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                //get favorites
                var forms = FormsService.GetFavorites();

                // Offline with stored entries, the page shows them without any network query.
                if (forms.Count() > 0)
                {
                    //display result
                    var result = new List<ApiSearchResult>() { new ApiSearchResult(forms) };
                    FavoritesList.ItemsSource = result;
                    FavoritesList.IsVisible = true;                        

                    //hide no result section
                    NoResultsSection.IsVisible = false;

                    //refresh login
                    if (LastLogin.IsExpired(LastLogin.LoginDate))
                    {
                        // The refresh runs only after stored entries are shown, so an expired
                        // login does not hold back the offline list.
                        UpdateData.RefreshLogin();
                    }
                }
                else {
                    //display no result
                    FavoritesList.IsVisible = false;
                    NoResultsSection.IsVisible = true;

                    //query net if no result in db
                    QueryFavorites();
                }                
            }
            else {
                //query
                QueryFavorites();
            }            
        }

        #region load query results

        /// <summary>
        /// Query API for results
        /// </summary>
        protected async void QueryFavorites()
        {
            //if connected check for last login logged in
            if (LastLogin.IsExpired(LastLogin.LoginDate))
            {
                //call login and query
                await Auth.LoginAsync(true);
            }
            else
            {
                // Favourites are only fetched here when the login is still valid; an expired login
                // calls the login flow instead.
                await GetFavorites();
            }
        }

        /// <summary>
        /// Get favourites
        /// </summary>
        /// <returns></returns>
        protected async Task GetFavorites()
        {
            //get list of favourites
            var response = new ApiSearchResult();

            // If the request throws, the alert is shown and response stays the empty instance
            // created above, so the no-result branch below decides the view.
            try
            {
                //query net
                response = await ApiManager.GetFavourites();

                //if it failed then check for local query in local db
                if (response.favorites.Count() == 0)
                {
                    //get favorites
                    var forms = FormsService.GetFavorites();

                    // An empty server list falls back to the stored favourites, so the page still
                    // shows entries the server did not return.
                    response = new ApiSearchResult(forms);
                }
            }
            catch (Exception ex)
            {
                //show error                
                await DisplayAlert("Alert", ex.Message, "OK");
            }

            // The null check covers a result whose favourites list was never filled.
            if (response.favorites != null && response.favorites.Count() > 0)
            {
                //display result
                var result = new List<ApiSearchResult>() { response };
                FavoritesList.ItemsSource = result;
                FavoritesList.IsVisible = true;

                //refill with new results
                FormsService.AddFavorites(response.favorites);

                //refresh ads
                AdRefresher();

                //hide no result section
                NoResultsSection.IsVisible = false;
            }
            else
            {
                //display no result
                FavoritesList.IsVisible = false;
                NoResultsSection.IsVisible = true;
            }
        }
        #endregion

        #region Search through saved favorites
        /// <summary>
        /// Search through the favorites list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void favoritesSearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            SearchPanel.IsVisible = true;
        }

        /// <summary>
        /// Search within results
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void favoritesSearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            //if null or empty
            if (String.IsNullOrWhiteSpace(e.NewTextValue))
            {
                //restore back to normal
                SearchedFavorites.IsVisible = false;
                // A blank or whitespace query ends the search and shows the full list again; the
                // panel revealed by the search button stays visible.
                FavoritesListSection.IsVisible = true;
            }
            else
            {
                //display results
                OnSearchSimpleQueryChanged(e.NewTextValue);
            }
        }

        /// <summary>
        /// On searched results changed
        /// </summary>
        /// <param name="newValue"></param>
        protected async void OnSearchSimpleQueryChanged(string newValue)
        {
            //if the result is an empty string
            if (String.IsNullOrEmpty(newValue))
            {
                //restore back to normal
                SearchedFavorites.IsVisible = false;
                FavoritesListSection.IsVisible = true;
                return;
            }

            var response = new ApiSearchResult();

            try
            {
                //if waiting is false
                if (FavouritesSearchIsWaiting.GetWaiting() == false)
                {
                    //get result from api
                    response = await ApiManager.GetFavourites(newValue);
                }
                else
                {
                    // While a search is in flight the new text is queued rather than sent, so only
                    // one favourites request runs at a time.
                    FavouritesSearchIsWaiting.Add(newValue);

                    return;
                }
            }
            catch (Exception)
            {
                // A failed search is dropped silently, leaving the previous search view and
                // results on screen.
                return;
            }

            //fully restore back to normal
            SearchedFavorites.IsVisible = true;
            FavoritesListSection.IsVisible = false;

            if (response.favorites != null && response.favorites.Count() > 0)
            {
                //save in result
                SearchedFavorites.ItemsSource = new List<ApiSearchResult>() { response };
                return;
            }
            else
            {
                //save in result
                SearchedFavorites.ItemsSource = new List<ApiSearchResult>() { new ApiSearchResult() };
                return;
            }
        }

        #endregion

        private void ClearAllFavorites_Clicked(object sender, EventArgs e)
        {
            //then clear models
            var favorites = new ApiSearchResult();

            //save in result
            FavoritesList.ItemsSource = new List<ApiSearchResult>() { favorites };
            // Both lists are given an empty result before the store is cleared, so no view keeps
            // showing removed entries.
            SearchedFavorites.ItemsSource = new List<ApiSearchResult>() { favorites };

            //then clear favorites
            FormsService.ClearFavorites();

            //show no results page
            FavoritesList.IsVisible = false;
            NoResultsSection.IsVisible = true;
        }
    }
}
