/*
 * Builds, entirely in code, the card for one dictionary entry: a row of labels bound by property
 * name to whatever object becomes the returned layout's BindingContext, placed inside a rounded,
 * shadowed Frame. Text colors follow the app's light or dark theme, or come from application
 * resources. Nothing is shared between calls, so each call yields an independent view tree.
 */
using Xamarin.Forms;

namespace TigrinyaDictionary.Views
{
    public partial class ItemsPage : ContentPage
    {
        /// <summary>
        /// Each call creates new label and layout instances. Bindings resolve against the
        /// BindingContext set later, so a property the item lacks leaves that label without text
        /// rather than throwing.
        /// </summary>
        object LoadDataTemplate()
        {
            var languagePairLabel = new Label
            {
                FontSize = 20,
                Padding = new Thickness(10, 0, 0, 0)
            };
            languagePairLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            // StringFormat joins both bound values, so SourceLanguage "English" and TargetLanguage
            // "Tigrinya" display as "English - Tigrinya".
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
                FontSize = 13,
                TextColor = (Color)Application.Current.Resources["LinkButton"]
            };
            sourceLanguageLabel.SetBinding(Label.TextProperty, "SourceLanguage");

            var wordLabel = new Label
            {
                FontSize = 20,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = (Color)Application.Current.Resources["LinkButton"]
            };
            wordLabel.SetBinding(Label.TextProperty, "Word");

            var favoriteLabel = new Label
            {
                FontSize = 20,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = (Color)Application.Current.Resources["LinkButton"]
            };
            // Shows the string value of FavoriteButtonColor as end-aligned text beside the word,
            // in the same link color.
            favoriteLabel.SetBinding(Label.TextProperty, "FavoriteButtonColor");

            var targetLanguageLabel = new Label
            {
                FontSize = 13,
                Padding = new Thickness(0, 5, 0, 0)
            };
            // The first color applies in the light theme and the second in the dark theme, which
            // keeps secondary text readable on either background.
            targetLanguageLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            targetLanguageLabel.SetBinding(Label.TextProperty, "TargetLanguage");

            var targetWordLabel = new Label
            {
                FontSize = 15
            };
            targetWordLabel.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
            targetWordLabel.SetBinding(Label.TextProperty, "TargetLanguageWord");

            // The fixed HeightRequest gives every card the same height whatever the length of its
            // text. The word and favorite labels share one horizontal row, wrapped in a second
            // horizontal stack that fills the width.
            var frame = new Frame
            {
                HasShadow = true,
                BorderColor = Color.DarkGray,
                CornerRadius = 15,
                HeightRequest = 155,
                Margin = new Thickness(20, 5, 20, 10),
                Content = new StackLayout
                {
                    Children =
                                {
                                    languagePairLabel,
                                    new StackLayout {
                                        Children = {
                                            sourceLanguageLabel,
                                            new StackLayout {
                                                Children = {
                                                    new StackLayout { Children = {
                                                        wordLabel,
                                                        favoriteLabel }
                                                    , Orientation = StackOrientation.Horizontal}
                                                },
                                                Orientation = StackOrientation.Horizontal,
                                                HorizontalOptions = LayoutOptions.FillAndExpand
                                            },
                                            targetLanguageLabel,
                                            targetWordLabel
                                        },
                                       Margin = new Thickness(10,5,10,0),
                                                                    Padding = new Thickness(10,5,10,0)
                                    }
                                }
                    ,Orientation = StackOrientation.Vertical,
                    Margin = new Thickness(10,0,10,0)
                }
            };
            // The card background switches between the two resource colors when the app theme
            // changes, with no rebuild.
            frame.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                (Color)Application.Current.Resources["MainLightColor"],
                (Color)Application.Current.Resources["SearchColor"]);

            // The frame sits inside an outer StackLayout so that its margin spaces it from
            // neighbouring cards.
            return new StackLayout
            {
                Children = { frame }
            };

        }
    }
}
