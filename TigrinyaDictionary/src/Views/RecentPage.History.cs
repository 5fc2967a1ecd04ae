/*
 * Shows the user's recently viewed words from the SQLite history and lets them reopen a word or
 * toggle its favorite state. The constructor stores the chosen dictionary, sets up the page and
 * subscribes to a reload message before the first FillData call. FillData projects each history
 * row into an anonymous object, and CreateRecentItemTemplate binds to those same property names.
 * Tapping an item saves its word to settings and opens a popup. Tapping the star flips the
 * favorite color, stores the new state and broadcasts FAVORITE_DATA_UPDATED.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using TigrinyaDictionary.Services;
using TigrinyaDictionary.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecentPage : ContentPage
    {
        private List<string> sourceWords = new List<string>();
        private List<string> targetWords = new List<string>();
        /// <summary>
        /// Starts as NOT_SET and is replaced in the constructor; it is passed to every popup opened
        /// from this page.
        /// </summary>
        private MAIN_DB_ENUM mainDBName = MAIN_DB_ENUM.NOT_SET;





        public RecentPage(MAIN_DB_ENUM dbName)
        {
            mainDBName = dbName;


            // Must run before lblNoItems is used, because named XAML elements are assigned here.
            InitializeComponent();
            this.Title = "Recently Viewed Words";
            lblNoItems.Text = "Your recently viewed wods are empty.";


            var sourceLanguage = Shared.SettingsHelper.GetSavedLanguage(SettingsValue.SourceLanguage);
            SetFont(sourceLanguage);
            
            // Subscribed with no source, so a message from any sender with this key triggers a
            // reload.
            MessagingCenter.Subscribe<object>(this, App.RECENT_DATA_UPDATED_RECENT_PAGE, (sender) =>
            {
                FillData();
            });

            // Called after subscribing, so the list is filled at once and again on each later
            // reload message.
            FillData();
        }


        /// <summary>
        /// Replaces ItemsSource with a fresh list each call; it is not updated in place.
        /// </summary>
        private void FillData() {

            var list = SQLiteDB.GetInstance().GetRelentHistory();
            // The property names are the binding paths used by the item template, so renaming one
            // silently blanks that label. FavoriteButtonColor holds the same two hex strings
            // ChangeFavoriteStarTapped compares against; for example, a row with IsFavorite true
            // gets "#F44336".
            var wordList = list.Select(q=> new { Word = q.SourceWord , SourceLanguage = Helper.GetLanguage(q.SourceLanguage) , TargetLanguage = Helper.GetLanguage(q.TargetLanguage),TargetLanguageWord= q.TargetWord, FavoriteButtonColor = q.IsFavorite ? "#F44336" : "#3C3B3B" }).ToList();
            PredicitveList.ItemsSource = wordList;
        }

        /// <summary>
        /// Returns null when there is no current application, no resource dictionary, or no entry
        /// for the key, because TryGetValue leaves value at null.
        /// </summary>
        private static object GetResource(string key)
        {
            object value = null;
            Application.Current?.Resources?.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// Builds the item cell in code: a frame holding the language-pair header above a details
        /// stack with the source language, the word row, the target language and the translation.
        /// </summary>
        private static DataTemplate CreateRecentItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var languagePairLabel = new Label
                {
                    FontSize = 18,
                    Padding = new Thickness(10, 0, 0, 0)
                };
                languagePairLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
                // With SourceLanguage "A" and TargetLanguage "B" the header reads "A - B".
                languagePairLabel.SetBinding(Label.TextProperty, new MultiBinding
                {
                    StringFormat = "{0} - {1}",
                    Bindings =
                    {
                        new Binding("SourceLanguage"),
                        new Binding("TargetLanguage")
                    }
                });

                var sourceLanguageLabel = new Label
                {
                    TextColor = (Color)GetResource("LinkButton"),
                    FontSize = 13
                };
                sourceLanguageLabel.SetBinding(Label.TextProperty, "SourceLanguage");

                var wordLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = (Color)GetResource("LinkButton"),
                    FontSize = 20
                };
                wordLabel.SetBinding(Label.TextProperty, "Word");

                var favoriteLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = (Color)GetResource("LinkButton"),
                    FontSize = 20
                };
                favoriteLabel.SetBinding(Label.TextProperty, "FavoriteButtonColor");

                var wordRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { wordLabel, favoriteLabel }
                };

                var wordRowContainer = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children = { wordRow }
                };

                var targetLanguageLabel = new Label
                {
                    Padding = new Thickness(0, 10, 0, 0),
                    FontSize = 13
                };
                targetLanguageLabel.SetBinding(Label.TextProperty, "TargetLanguage");
                targetLanguageLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                var targetWordLabel = new Label
                {
                    FontSize = 18
                };
                targetWordLabel.SetBinding(Label.TextProperty, "TargetLanguageWord");
                targetWordLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                var detailsLayout = new StackLayout
                {
                    Margin = new Thickness(10, 5, 10, 0),
                    Padding = new Thickness(10, 5, 10, 0),
                    Children = { sourceLanguageLabel, wordRowContainer, targetLanguageLabel, targetWordLabel }
                };

                var contentLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(10, 0, 10, 0),
                    Children = { languagePairLabel, detailsLayout }
                };

                var frame = new Frame
                {
                    HasShadow = true,
                    BorderColor = Color.DarkGray,
                    CornerRadius = 15,
                    HeightRequest = 155,
                    Margin = new Thickness(20, 5, 20, 5),
                    Content = contentLayout
                };
                // The frame background follows the app theme, taking the first resource in light
                // mode and the second in dark mode.
                frame.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                    (Color)GetResource("MainLightColor"),
                    (Color)GetResource("SearchColor"));

                var cellLayout = new StackLayout
                {
                    Children = { frame }
                };

                return new ViewCell { View = cellLayout };
            });
        }
        

        /// <summary>
        /// Expects sender to be a StackLayout whose second child is the star label and whose
        /// ClassId identifies the history record. Favorite state is read from the label's current
        /// color, not from the database.
        /// </summary>
        private void ChangeFavoriteStarTapped(object sender, EventArgs e)
        {

            Device.BeginInvokeOnMainThread(() =>
            {

                StackLayout stackLayout = (StackLayout)sender;
                var label = (Label)stackLayout.Children[1];
                label.FontSize = 25;
                // Only an exact match with the red value counts as favorite; any other color, dark
                // gray included, is treated as not favorite, so the tap makes it a favorite.
                var isFavorite =
                    label.TextColor == Color.FromHex("#F44336") ? true : false;

                if (isFavorite)
                {
                    label.TextColor = Color.FromHex("#3C3B3B");
                }
                else
                {
                    label.TextColor = Color.FromHex("#F44336");
                }





                // Stores the inverted state, so the database matches the color just set.
                SQLiteDB.GetInstance().SetFavoriteData(stackLayout.ClassId, !isFavorite);

                // Other pages listen for this key; this page reloads only on
                // RECENT_DATA_UPDATED_RECENT_PAGE, so its list is not rebuilt here.
                MessagingCenter.Send(this, App.FAVORITE_DATA_UPDATED);

                // The font grows to 25 for 200 ms as tap feedback and then returns to 20. The
                // continuation uses the context captured on the main thread, so the label is
                // changed on the UI thread.
                Task.Delay(200).ContinueWith((action) =>
                {
                    label.FontSize = 20;
                }, TaskScheduler.FromCurrentSynchronizationContext());

            });
        }

        private void UIList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
            {
                Debug.WriteLine("Selected null item");
            }
            else
            {
                // The items are anonymous objects built in FillData, so dynamic is used to read
                // Word without a named type.
                var selectedItem = ((dynamic)e.Item);

                // The interpolation turns the dynamic Word value into a plain string before it is
                // saved.
                SettingsHelper.SaveCurrentWord( $"{selectedItem.Word}");

                // The push is not awaited, so the handler returns before the popup finishes
                // opening.
                PopupNavigation.Instance.PushAsync(new TigrinyaDictionaryPopupPage(mainDBName));

            }
        }

        /// <summary>
        /// Runs on every appearance, so returning to this page restores the status bar color
        /// through both helpers.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            StatusBarHelper.SetStatusBarColor(Shared.Helper.GardadexDarkerGreen);
            StatusBarHelperAdapter.SetStatusBarColor(Shared.Helper.GardadexDarkerGreen);
        }
    }
}
