using Xamarin.Forms;

namespace TigrinyaDictionary.Views
{
	public partial class Favorites : ContentPage
	{
		internal sealed partial class br
		{
			internal object[] parentValues;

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
				frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("MainLightColor"), (Color)FindResource("SearchColor"));

				var stackLayout = new StackLayout{
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(10, 0, 10, 0),
				};
				var label = new Label{
					FontSize = 18,
					Padding = new Thickness(10, 0, 0, 0),
				};
				label.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				var multiBinding = new MultiBinding{
					StringFormat = "{0} - {1}",
					Bindings = {
						new Binding("SourceLanguage"),
						new Binding("TargetLanguage"),
					},
				};
				label.SetBinding(Label.TextProperty, multiBinding);
				stackLayout.Children.Add(label);

				var stackLayout2 = new StackLayout{
					Margin = new Thickness(10, 5, 10, 0),
					Padding = new Thickness(10, 5, 10, 0),
				};
				var label2 = new Label();
				label2.SetBinding(Label.TextProperty, new Binding("SourceLanguage"));
				label2.TextColor = (Color)FindResource("LinkButton");
				label2.FontSize = 13;
				stackLayout2.Children.Add(label2);

				var stackLayout3 = new StackLayout{
					Orientation = StackOrientation.Vertical,
					HorizontalOptions = LayoutOptions.FillAndExpand,
				};
				var stackLayout4 = new StackLayout{
					Orientation = StackOrientation.Vertical,
				};
				var label3 = new Label{
					HorizontalTextAlignment = TextAlignment.Start,
				};
				label3.SetBinding(Label.TextProperty, new Binding("Word"));
				label3.TextColor = (Color)FindResource("LinkButton");
				label3.FontSize = 18;
				stackLayout4.Children.Add(label3);
				var label4 = new Label{
					HorizontalTextAlignment = TextAlignment.End,
				};
				label4.SetBinding(Label.TextProperty, new Binding("FavoriteButtonColor"));
				label4.TextColor = (Color)FindResource("LinkButton");
				label4.FontSize = 20;
				stackLayout4.Children.Add(label4);
				stackLayout3.Children.Add(stackLayout4);
				stackLayout2.Children.Add(stackLayout3);

				var label5 = new Label();
				label5.SetBinding(Label.TextProperty, new Binding("TargetLanguage"));
				label5.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				label5.Padding = new Thickness(0, 5, 0, 0);
				label5.FontSize = 13;
				stackLayout2.Children.Add(label5);

				var label6 = new Label();
				label6.SetBinding(Label.TextProperty, new Binding("TargetLanguageWord"));
				label6.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
				label6.FontSize = 15;
				stackLayout2.Children.Add(label6);

				stackLayout.Children.Add(stackLayout2);
				frame.Content = stackLayout;
				layout.Children.Add(frame);
				viewCell.View = layout;
				return viewCell;
			}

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
