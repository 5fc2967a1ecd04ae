/*
 * Builds the recent-searches page in code: a themed search bar, a results panel and a no-results
 * section that start hidden, a clear-all button over the recent list, and an ad banner. The lists
 * bind to the "results" and "favorites" properties of the binding context.
 */
using TigrinyaDictionary.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TigrinyaDictionary.Views {
    
    
    /// <summary>
    /// RecentPage
    /// </summary>
    public partial class RecentPage : ContentPage {

        private ToolbarItem Recent;
        private SearchBar RecentSearchBar;
        private StackLayout SearchPanel;
        private StackLayout searchBarSection;
        private ListView SearchRecentWordsListView;
        private StackLayout NoResultsSection;
        private Label NoResultsLabel;
        private StackLayout RecentSearchedListSection;
        private Button ClearAllRecentSearches;
        private ListView RecentSearchedList;

        /// <summary>
        /// Both lists draw the favourites' card, as a recent search has the same fields.
        /// </summary>
        private class RecentSearchesTemplate {
            internal object[] parentValues;
            internal RecentPage root;

            internal object LoadDataTemplate() {
                // Each row builds a new favourites card, passing along the ancestor views.
                return new Favorites.FavoriteWordTemplate { parentValues = parentValues }.LoadDataTemplate();
            }
        }

        private sealed class SearchResultsTemplate : RecentSearchesTemplate {
        }
        
        private void InitializeComponent() {
            Color linkButton = Color.FromRgb(49, 143, 237);
            Color mainLightColor = Color.FromRgb(255, 255, 255);
            Color lowLightColor = Color.FromRgb(250, 250, 251);
            Color mainDarkColor = Color.FromRgb(24, 25, 26);
            Color lowDarkColor = Color.FromRgb(36, 37, 38);
            Color searchColor = Color.FromRgb(78, 79, 80);

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("LinkButton", linkButton);
            resources.Add("MainLightColor", mainLightColor);
            resources.Add("LowLighColor", lowLightColor);
            resources.Add("MainDarkColor", mainDarkColor);
            resources.Add("LowDarkColor", lowDarkColor);
            resources.Add("SearchColor", searchColor);

            this.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#18191A"));

            Recent = new ToolbarItem { Text = "Tigrinya AI" };
            ToolbarItems.Add(Recent);

            var rootLayout = new StackLayout { Orientation = StackOrientation.Vertical };

            var searchBarLayout = new StackLayout {
                Padding = new Thickness(5, 10, 5, 10),
                Orientation = StackOrientation.Vertical
            };
            searchBarLayout.SetAppThemeColor(VisualElement.BackgroundColorProperty, lowLightColor, lowDarkColor);

            var searchFrame = new Frame {
                HasShadow = true,
                BorderColor = Color.FromRgb(33, 150, 243),
                CornerRadius = 35,
                HeightRequest = 35
            };
            searchFrame.SetAppThemeColor(VisualElement.BackgroundColorProperty, mainLightColor, searchColor);

            RecentSearchBar = new SearchBar { Placeholder = "Search Recent" };
            RecentSearchBar.SearchButtonPressed += RecentSearchBar_SearchButtonPressed;
            RecentSearchBar.TextChanged += RecentSearchBar_TextChanged;
            RecentSearchBar.SetAppThemeColor(VisualElement.BackgroundColorProperty, mainLightColor, searchColor);
            RecentSearchBar.SetAppThemeColor(SearchBar.TextColorProperty, Color.Black, Color.White);
            RecentSearchBar.SetAppThemeColor(SearchBar.PlaceholderColorProperty, Color.Black, Color.White);

            searchFrame.Content = RecentSearchBar;
            searchBarLayout.Children.Add(searchFrame);
            rootLayout.Children.Add(searchBarLayout);

            SearchPanel = new StackLayout { IsVisible = false };
            SearchPanel.SetAppThemeColor(VisualElement.BackgroundColorProperty, lowLightColor, lowDarkColor);

            searchBarSection = new StackLayout();

            SearchRecentWordsListView = new ListView {
                SeparatorVisibility = SeparatorVisibility.None,
                RowHeight = 200
            };
            SearchRecentWordsListView.SetBinding(ListView.ItemsSourceProperty, "results");
            SearchRecentWordsListView.ItemSelected += SearchRecentWordsListView_ItemSelected;

            var resultsDataTemplate = new DataTemplate();
            var resultsTemplate = new SearchResultsTemplate();
            resultsTemplate.parentValues = new object[] {
                resultsDataTemplate,
                SearchRecentWordsListView,
                searchBarSection,
                SearchPanel,
                rootLayout,
                this
            };
            resultsTemplate.root = this;
            ((IDataTemplate)resultsDataTemplate).LoadTemplate = resultsTemplate.LoadDataTemplate;
            SearchRecentWordsListView.ItemTemplate = resultsDataTemplate;

            searchBarSection.Children.Add(SearchRecentWordsListView);
            SearchPanel.Children.Add(searchBarSection);
            rootLayout.Children.Add(SearchPanel);

            NoResultsSection = new StackLayout { IsVisible = false };
            NoResultsSection.SetAppThemeColor(VisualElement.BackgroundColorProperty, lowLightColor, lowDarkColor);

            NoResultsLabel = new Label();
            NoResultsLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

            NoResultsSection.Children.Add(NoResultsLabel);
            rootLayout.Children.Add(NoResultsSection);

            RecentSearchedListSection = new StackLayout();

            var clearAllLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 20, 0)
            };
            clearAllLayout.SetAppThemeColor(VisualElement.BackgroundColorProperty, lowLightColor, lowDarkColor);

            ClearAllRecentSearches = new Button {
                Text = "ClearAll",
                TextColor = linkButton
            };
            ClearAllRecentSearches.Clicked += ClearAllRecentSearches_Clicked;

            clearAllLayout.Children.Add(ClearAllRecentSearches);
            RecentSearchedListSection.Children.Add(clearAllLayout);

            var recentScrollView = new ScrollView();
            var recentListLayout = new StackLayout();
            recentListLayout.SetAppThemeColor(VisualElement.BackgroundColorProperty, lowLightColor, lowDarkColor);

            RecentSearchedList = new ListView { RowHeight = 250 };
            RecentSearchedList.SetBinding(ListView.ItemsSourceProperty, "favorites");
            RecentSearchedList.ItemSelected += RecentSearchedList_ItemSelected;
            RecentSearchedList.SeparatorVisibility = SeparatorVisibility.None;

            var recentDataTemplate = new DataTemplate();
            var recentTemplate = new RecentSearchesTemplate();
            recentTemplate.parentValues = new object[] {
                recentDataTemplate,
                RecentSearchedList,
                recentListLayout,
                recentScrollView,
                RecentSearchedListSection,
                rootLayout,
                this
            };
            recentTemplate.root = this;
            ((IDataTemplate)recentDataTemplate).LoadTemplate = recentTemplate.LoadDataTemplate;
            RecentSearchedList.ItemTemplate = recentDataTemplate;

            recentListLayout.Children.Add(RecentSearchedList);
            recentScrollView.Content = recentListLayout;
            RecentSearchedListSection.Children.Add(recentScrollView);
            rootLayout.Children.Add(RecentSearchedListSection);

            var adLayout = new StackLayout();
            var adView = new AdMobView {
                WidthRequest = 320,
                HeightRequest = 40
            };
            adView.SetBinding(AdMobView.AdUnitIdProperty, "AdUnitId");
            adLayout.Children.Add(adView);
            rootLayout.Children.Add(adLayout);

            Content = rootLayout;
        }
    }
}
