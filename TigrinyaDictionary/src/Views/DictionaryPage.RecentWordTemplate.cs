/*
 * Builds, in code, the view tree for one card in the recent-words list and returns it as an
 * object. Each label takes its text from its binding context by property name, so the bound item
 * must expose SourceLanguage, TargetLanguage, Word, FavoriteButtonColor and TargetLanguageWord.
 * Colours come from application resources, so "LinkButton", "MainLightColor" and "SearchColor"
 * must hold Color values, or the casts fail when the card is built.
 */
using TigrinyaDictionary.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    public partial class DictionaryPage : ContentPage
    {
        /// <summary>
        /// Every call builds a new, separate set of controls, so cards never share a label
        /// instance.
        /// </summary>
        object LoadDataTemplate()
        {
            var languagesLabel = new Label
            {
                FontSize = 18,
                Padding = new Thickness(10, 0, 0, 0),
            };
            // Text is black in the light app theme and white in the dark theme. The same call
            // keeps the other plain-text labels readable in both themes.
            languagesLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            // Joins both language names into one header line. For example, SourceLanguage
            // "English" and TargetLanguage "Tigrinya" show as "English - Tigrinya".
            languagesLabel.SetBinding(Label.TextProperty, new MultiBinding
            {
                StringFormat = "{0} - {1}",
                Bindings =
                {
                    new Binding("SourceLanguage"),
                    new Binding("TargetLanguage"),
                },
            });

            // Link-coloured labels read the shared "LinkButton" resource at build time, so a
            // missing key fails the build of every card.
            var sourceLanguageLabel = new Label
            {
                TextColor = (Color)Application.Current.Resources["LinkButton"],
                FontSize = 13,
            };
            sourceLanguageLabel.SetBinding(Label.TextProperty, new Binding("SourceLanguage"));

            var wordLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = (Color)Application.Current.Resources["LinkButton"],
                FontSize = 20,
            };
            // Word and the favourite marker use the same 20-point size and colour so they line up
            // in one row.
            wordLabel.SetBinding(Label.TextProperty, new Binding("Word"));

            var favoriteLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = (Color)Application.Current.Resources["LinkButton"],
                FontSize = 20,
            };
            // The text comes straight from FavoriteButtonColor, shown in its string form.
            favoriteLabel.SetBinding(Label.TextProperty, new Binding("FavoriteButtonColor"));

            var targetLanguageLabel = new Label
            {
                FontSize = 13,
                Padding = new Thickness(0, 5, 0, 0),
            };
            // The translated pair below the word uses theme colours rather than the link colour,
            // which sets it apart from the source word.
            targetLanguageLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            targetLanguageLabel.SetBinding(Label.TextProperty, new Binding("TargetLanguage"));

            var targetLanguageWordLabel = new Label
            {
                FontSize = 15,
            };
            targetLanguageWordLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            targetLanguageWordLabel.SetBinding(Label.TextProperty, new Binding("TargetLanguageWord"));

            // The fixed 155-unit height gives every card the same size, whatever the length of its
            // content. The 20-unit side margins inset the card from the list edges.
            var frame = new Frame
            {
                HasShadow = true,
                BorderColor = Color.DarkGray,
                CornerRadius = 15,
                HeightRequest = 155,
                Margin = new Thickness(20, 5, 20, 5),
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(10, 0, 10, 0),
                    Children =
                    {
                        languagesLabel,
                        new StackLayout
                        {
                            Margin = new Thickness(10, 5, 10, 0),
                            Padding = new Thickness(10, 5, 10, 0),

                            Children = {
                                sourceLanguageLabel,
                                new StackLayout
                                {
                                    Orientation=StackOrientation.Horizontal,
                                    HorizontalOptions=LayoutOptions.FillAndExpand,
                                    Children = {
                                        new StackLayout
                                        {
                                            // Keeps the word and the favourite marker side by
                                            // side. The outer horizontal stack fills the width
                                            // around them.
                                            Orientation = StackOrientation.Horizontal,
                                            Children = {
                                                wordLabel,
                                                favoriteLabel
                                            }
                                        }
                                    }
                                },
                                targetLanguageLabel,
                                targetLanguageWordLabel
                            }

                        }
                    }
                }
            };
            // The card background switches between "MainLightColor" in the light theme and
            // "SearchColor" in the dark theme.
            frame.SetAppThemeColor(
                VisualElement.BackgroundColorProperty,
                (Color)Application.Current.Resources["MainLightColor"],
                (Color)Application.Current.Resources["SearchColor"]);

            // Returns the frame wrapped in a StackLayout, so the caller gets a layout whose only
            // child is the card.
            return new StackLayout
            {
                Children = { frame }
            };
        }
    }
}
