using Xamarin.Forms;

namespace TigrinyaDictionary.Views
{
	public partial class Favorites : ContentPage
	{
		internal sealed partial class FavoriteWordTemplate
		{
			/// <summary>
			/// Ancestors to search for resources, nearest first. It must be set before
			/// LoadDataTemplate runs.
			/// </summary>
			internal object[] parentValues;

			/// <summary>
			/// Builds a fresh cell for each row. Colours are read from resources once here and set
			/// as values, so a later change to a resource does not reach cells already built.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var viewCell = new ViewCell();
				var layout = new StackLayout();
				var frame = new Frame{
					HasShadow = true,
					BorderColor = Color.DarkGray,
					CornerRadius = 15f,
					HeightRequest = 160.0,
					Margin = new Thickness(20, 5, 20, 5),
				};
				// Background follows the app theme: MainLightColor in light mode, SearchColor in
				// dark.
				frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("MainLightColor"), (Color)FindResource("SearchColor"));

				var content = new StackLayout{
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(10, 0, 10, 0),
				};
				var languagesLabel = new Label{
					FontSize = 18,
					Padding = new Thickness(10, 0, 0, 0),
				};
				languagesLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				// SourceLanguage English and TargetLanguage Tigrinya show as English - Tigrinya.
				var multiBinding = new MultiBinding{
					StringFormat = "{0} - {1}",
					Bindings = {
						new Binding("SourceLanguage"),
						new Binding("TargetLanguage"),
					},
				};
				languagesLabel.SetBinding(Label.TextProperty, multiBinding);
				content.Children.Add(languagesLabel);

				var body = new StackLayout{
					Margin = new Thickness(10, 5, 10, 0),
					Padding = new Thickness(10, 5, 10, 0),
				};
				var sourceLanguageLabel = new Label();
				sourceLanguageLabel.SetBinding(Label.TextProperty, new Binding("SourceLanguage"));
				sourceLanguageLabel.TextColor = (Color)FindResource("LinkButton");
				sourceLanguageLabel.FontSize = 13;
				body.Children.Add(sourceLanguageLabel);

				var wordSection = new StackLayout{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				var wordStack = new StackLayout{
					Orientation = StackOrientation.Vertical,
				};
				var wordLabel = new Label{
					HorizontalTextAlignment = TextAlignment.Start,
				};
				wordLabel.SetBinding(Label.TextProperty, new Binding("Word"));
				wordLabel.TextColor = (Color)FindResource("LinkButton");
				wordLabel.FontSize = 18;
				wordStack.Children.Add(wordLabel);
				var favoriteLabel = new Label{
					HorizontalTextAlignment = TextAlignment.End,
				};
				favoriteLabel.SetBinding(Label.TextProperty, new Binding("FavoriteButtonColor"));
				favoriteLabel.TextColor = (Color)FindResource("LinkButton");
				favoriteLabel.FontSize = 20;
				wordStack.Children.Add(favoriteLabel);
				wordSection.Children.Add(wordStack);
				body.Children.Add(wordSection);

				var targetLanguageLabel = new Label();
				targetLanguageLabel.SetBinding(Label.TextProperty, new Binding("TargetLanguage"));
				targetLanguageLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				targetLanguageLabel.Padding = new Thickness(0, 5, 0, 0);
				targetLanguageLabel.FontSize = 13;
				body.Children.Add(targetLanguageLabel);

				var targetWordLabel = new Label();
				targetWordLabel.SetBinding(Label.TextProperty, new Binding("TargetLanguageWord"));
				targetWordLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				targetWordLabel.FontSize = 15;
				body.Children.Add(targetWordLabel);

				content.Children.Add(body);
				frame.Content = content;
				layout.Children.Add(frame);
				viewCell.View = layout;
				return viewCell;
			}

			/// <summary>
			/// The first ancestor holding the key wins, and objects that are neither a
			/// VisualElement nor the Application are skipped. A key found nowhere falls through to
			/// the application's resources, whose indexer throws when the key is missing.
			/// </summary>
			object FindResource(string key)
			{
				foreach (var parent in parentValues)
				{
					ResourceDictionary resources = (parent as VisualElement)?.Resources ?? (parent as Application)?.Resources;
					if (resources != null && resources.TryGetValue(key, out object value))
						return value;
				}
				return Application.Current.Resources[key];
			}
		}
	}
}
