/*
 * Builds in code the visual tree for one favorite-word entry: a rounded, shadowed card holding a
 * language-pair header, the source word with a favorite marker, and the target-language word. Each
 * label is bound by property name to the item's binding context. LoadDataTemplate assembles the
 * layout from the outside in and returns the outer StackLayout, while FindResource supplies the
 * colors by searching the parentValues elements first and the application resources second.
 * parentValues must be assigned before LoadDataTemplate runs, because every color lookup walks it.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace TigrinyaDictionary.Views
{
    public partial class DictionaryPage : ContentPage
    {
        private sealed partial class FavoriteWordTemplate
        {
            /// <summary>
            /// Searched in array order by FindResource, so a key found in an earlier element hides
            /// the same key in later elements and in the application resources.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate()
            {
                var root = new StackLayout();

                var card = new Frame
                {
                    HasShadow = true,
                    BorderColor = Color.DarkGray,
                    CornerRadius = 15f,
                    HeightRequest = 155d,
                    Margin = new Thickness(20d, 5d, 20d, 10d)
                };
                // The card is light-themed with MainLightColor and dark-themed with SearchColor;
                // if either key is missing, the lookup throws before any child view is built.
                card.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                    (Color)FindResource("MainLightColor"),
                    (Color)FindResource("SearchColor"));

                var content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(10d, 0d, 10d, 0d)
                };

                var header = new Label
                {
                    FontSize = 20d,
                    Padding = new Thickness(10d, 0d, 0d, 0d)
                };
                header.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
                // Both parts come from the bound item, so with SourceLanguage "A" and
                // TargetLanguage "B" the header reads "A - B".
                header.SetBinding(Label.TextProperty, new MultiBinding
                {
                    StringFormat = "{0} - {1}",
                    Bindings =
                    {
                        new Binding("SourceLanguage"),
                        new Binding("TargetLanguage")
                    }
                });
                content.Children.Add(header);

                var body = new StackLayout
                {
                    Margin = new Thickness(10d, 5d, 10d, 0d),
                    Padding = new Thickness(10d, 5d, 10d, 0d)
                };

                var sourceLanguage = new Label();
                sourceLanguage.SetBinding(Label.TextProperty, "SourceLanguage");
                sourceLanguage.TextColor = (Color)FindResource("LinkButton");
                sourceLanguage.FontSize = 13d;
                body.Children.Add(sourceLanguage);

                var wordRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                var wordLine = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var word = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start
                };
                word.SetBinding(Label.TextProperty, "Word");
                word.TextColor = (Color)FindResource("LinkButton");
                word.FontSize = 20d;
                wordLine.Children.Add(word);

                var favorite = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End
                };
                // The FavoriteButtonColor value is shown as the label's text beside the word,
                // while the label's color comes from the LinkButton resource.
                favorite.SetBinding(Label.TextProperty, "FavoriteButtonColor");
                favorite.TextColor = (Color)FindResource("LinkButton");
                favorite.FontSize = 20d;
                wordLine.Children.Add(favorite);

                // The word and favorite labels sit side by side in wordLine, and wordRow is set to
                // fill the body's width.
                wordRow.Children.Add(wordLine);
                body.Children.Add(wordRow);

                var targetLanguage = new Label();
                targetLanguage.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
                targetLanguage.SetBinding(Label.TextProperty, "TargetLanguage");
                targetLanguage.Padding = new Thickness(0d, 5d, 0d, 0d);
                targetLanguage.FontSize = 13d;
                body.Children.Add(targetLanguage);

                var targetWord = new Label();
                targetWord.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
                targetWord.SetBinding(Label.TextProperty, "TargetLanguageWord");
                targetWord.FontSize = 15d;
                body.Children.Add(targetWord);

                content.Children.Add(body);
                // Children are attached from the innermost layout outward, and the whole card is
                // wrapped in root, which is what the caller receives.
                card.Content = content;
                root.Children.Add(card);
                return root;
            }

            private object FindResource(string key)
            {
                // Entries that are not a VisualElement, or that have no Resources dictionary, are
                // skipped rather than failing the lookup.
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element
                        && element.Resources != null
                        && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                // The application dictionary is consulted only after every parent has missed.
                if (Application.Current != null
                    && Application.Current.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }

                // A key found nowhere raises KeyNotFoundException, which aborts LoadDataTemplate
                // and leaves no partial view for the caller.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
