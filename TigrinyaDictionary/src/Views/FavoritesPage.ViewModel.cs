/*
 * Shows the user's favorite entries as framed cards built in code, with the list reloaded from the
 * FavoritesVM binding context each time the page appears. Each item's bindings come from property
 * names on the list items, and colors come from page or application resources. The info-button
 * handler climbs from the tapped button to the item's data, copies it onto the view model and asks
 * the view model to show the detail.
 */
using Dictionary.Core.Models;
using System;
using TigrinyaDictionary.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Favorites : ContentPage
    {
        public Favorites()
        {
            InitializeComponent();
            // Passing the factory means a separate cell tree is built for each row instead of one
            // shared view.
            bnMain.ItemTemplate = new DataTemplate(CreateFavoriteCell);
        }

		protected override void OnAppearing()
		{
			FavoritesVM fvm = ((FavoritesVM)BindingContext);
			// LoadData must run first so LoadTargetWord has the freshly loaded list to work on;
			// its result replaces Favorites again.
			fvm.Favorites = fvm.LoadData();
			fvm.Favorites = fvm.LoadTargetWord(fvm.Favorites);

			// Assigned after both steps so the list binds to the list that has target words.
			bnMain.ItemsSource = fvm.Favorites;
		}

		private void lbInfo_Clicked(object sender, EventArgs e)
		{
			// Assumes the button sits two StackLayout levels below the element carrying the
			// SearchResult; any other nesting makes a cast throw InvalidCastException.
			var btn = (Button)sender;
			var slFavWord = (Xamarin.Forms.StackLayout)btn.Parent;
			var slTargetLang = (Xamarin.Forms.StackLayout)slFavWord.Parent;

			SearchResult result = (SearchResult)slTargetLang.BindingContext;
			FavoritesVM fvm = ((FavoritesVM)BindingContext);

			fvm.Word = result.Word;
			fvm.TargetLanguage = result.TargetLanguage;

			// Word and TargetLanguage are set on the view model before ShowDetailWord is called.
			fvm.ShowDetailWord(btn);
		}

		private ViewCell CreateFavoriteCell()
		{
			Color linkColor = GetColorResource("LinkButton");

			var lblLanguages = new Label
			{
				FontSize = 18,
				Padding = new Thickness(10, 0, 0, 0)
			};
			lblLanguages.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
			// With SourceLanguage "English" and TargetLanguage "Tigrinya" the header reads
			// "English - Tigrinya".
			lblLanguages.SetBinding(Label.TextProperty, new MultiBinding
			{
				StringFormat = "{0} - {1}",
				Bindings = { new Binding("SourceLanguage"), new Binding("TargetLanguage") }
			});

			var lblSourceLanguage = new Label
			{
				TextColor = linkColor,
				FontSize = 13
			};
			lblSourceLanguage.SetBinding(Label.TextProperty, "SourceLanguage");

			var lblWord = new Label
			{
				HorizontalTextAlignment = TextAlignment.Start,
				TextColor = linkColor,
				FontSize = 20
			};
			lblWord.SetBinding(Label.TextProperty, "Word");

			var lblFavorite = new Label
			{
				HorizontalTextAlignment = TextAlignment.End,
				TextColor = linkColor,
				FontSize = 20
			};
			lblFavorite.SetBinding(Label.TextProperty, "FavoriteButtonColor");

			var slFavWord = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children = { lblWord, lblFavorite }
			};

			var slWordRow = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Children = { slFavWord }
			};

			var lblTargetLanguage = new Label
			{
				Padding = new Thickness(0, 10, 0, 0),
				FontSize = 13
			};
			lblTargetLanguage.SetBinding(Label.TextProperty, "TargetLanguage");
			lblTargetLanguage.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

			var lblTargetWord = new Label
			{
				FontSize = 15
			};
			lblTargetWord.SetBinding(Label.TextProperty, "TargetLanguageWord");
			lblTargetWord.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

			var slDetails = new StackLayout
			{
				Margin = new Thickness(10, 5, 10, 0),
				Padding = new Thickness(10, 5, 10, 0),
				Children = { lblSourceLanguage, slWordRow, lblTargetLanguage, lblTargetWord }
			};

			var slCard = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness(10, 0, 10, 0),
				Children = { lblLanguages, slDetails }
			};

			var frame = new Frame
			{
				HasShadow = true,
				BorderColor = Color.DarkGray,
				CornerRadius = 15,
				HeightRequest = 155,
				Margin = new Thickness(20, 5, 20, 5),
				Content = slCard
			};
			// The first color is used in light theme and the second in dark theme.
			frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetColorResource("MainLightColor"), GetColorResource("SearchColor"));

			return new ViewCell
			{
				View = new StackLayout
				{
					Children = { frame }
				}
			};
		}

		/// <summary>
		/// Page resources take priority; otherwise the key must exist in application resources as a
		/// Color, or the lookup or cast throws.
		/// </summary>
		private Color GetColorResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out object value))
				return (Color)value;

			return (Color)Application.Current.Resources[key];
		}
	}
}
