/*
 * Builds, in code rather than XAML, the item template that CollectionViewWords uses to draw each
 * recent entry as a rounded, shadowed card. The factory lambda runs each time the list needs a new
 * item view. Every label inside binds by property name to the item's data context, so items are
 * expected to expose SourceLanguage, TargetLanguage, Word, FavoriteButtonColor and
 * TargetLanguageWord. Colors come either from fixed values or from application resources looked up
 * by key, and several switch between light and dark theme values.
 */
using System.Threading.Tasks;
using TigrinyaDictionary.Dependenci;
using TigrinyaDictionary.Model;
using TigrinyaDictionary.Repo;
using TigrinyaDictionary.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecentPage : ContentPage
    {
        /// <summary>
        /// The constructor only loads the XAML-declared elements; the item template is assigned
        /// separately by LoadDataTemplate.
        /// </summary>
        public RecentPage()
        {
            InitializeComponent();
        }

        private async Task LoadDataTemplate()
        {
            DataTemplate template = new DataTemplate(() =>
            {
                var vertical = new StackLayout();


                var frame = new Frame
                {
                    CornerRadius = 15,
                    HeightRequest = 160,
                    Margin = new Thickness(20, 5, 20, 5),
                    HasShadow = true,
                    BorderColor = Color.DarkGray

                };
                // The light theme uses the MainLightColor resource and the dark theme uses
                // SearchColor; the cast throws if either key is absent or holds something other
                // than a Color.
                frame.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)Application.Current.Resources["MainLightColor"], (Color)Application.Current.Resources["SearchColor"]);

                var stackSource = new StackLayout();
                stackSource.Orientation = StackOrientation.Vertical;
                stackSource.Margin = new Thickness(10, 0);

                //language
                var lablSource = new Label { FontSize = 18 };
                lablSource.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
                lablSource.Padding = new Thickness(10, 0, 0, 0);

                // Shows the language pair on one line, e.g. SourceLanguage "English" and
                // TargetLanguage "Tigrinya" give "English - Tigrinya".
                MultiBinding multiBindingSouce = new MultiBinding
                {
                    StringFormat = "{0} - {1}",
                    Bindings = {
                    new Binding("SourceLanguage"),
                    new Binding("TargetLanguage")

                }
                };



                lablSource.SetBinding(Label.TextProperty, multiBindingSouce);

                stackSource.Children.Add(lablSource);

                var stackWordContainer = new StackLayout();

                // The same Thickness is used for both Padding and Margin, so the word block ends
                // up inset 20 from each side and 10 from the top in total.
                stackWordContainer.Padding = stackWordContainer.Margin = new Thickness(10, 5, 10, 0);




                var labWord = new Label();
                labWord.TextColor = (Color)Application.Current.Resources["LinkButton"];
                labWord.SetBinding(Label.TextProperty, "SourceLanguage");


                labWord.FontSize = 13;
                stackWordContainer.Children.Add(labWord);

                // This container fills and expands horizontally, so the word row stretches across
                // the card's width.
                StackLayout stackTargetContainer = new StackLayout() { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand };

                StackLayout stackTargetWord = new StackLayout { Orientation = StackOrientation.Horizontal };




                var labWordMn = new Label { HorizontalTextAlignment = TextAlignment.Start };
                labWordMn.SetBinding(Label.TextProperty, "Word");
                labWordMn.TextColor = (Color)Application.Current.Resources["LinkButton"];

                labWordMn.FontSize = 20;
                stackTargetWord.Children.Add(labWordMn);

                // This label's text comes from FavoriteButtonColor and sits after the word in the
                // same horizontal row.
                var labWordFavor = new Label { HorizontalTextAlignment = TextAlignment.End };
                labWordFavor.SetBinding(Label.TextProperty, "FavoriteButtonColor");
                labWordFavor.TextColor = (Color)Application.Current.Resources["LinkButton"];

                labWordFavor.FontSize = 20;
                stackTargetWord.Children.Add(labWordFavor);



                stackTargetContainer.Children.Add(stackTargetWord);

                stackWordContainer.Children.Add(stackTargetContainer);


                var labTargetMn = new Label();
                labTargetMn.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);
                labTargetMn.SetBinding(Label.TextProperty, "TargetLanguage");
                labTargetMn.Padding = new Thickness(0, 10, 0, 0);

                labTargetMn.FontSize = 13;
                stackWordContainer.Children.Add(labTargetMn);

                var labTargetWord = new Label();
                labTargetWord.SetBinding(Label.TextProperty, "TargetLanguageWord");
                labTargetWord.SetAppThemeColor(Label.TextColorProperty, Color.Black, Color.White);

                labTargetWord.FontSize = 15;
                stackWordContainer.Children.Add(labTargetWord);

                stackSource.Children.Add(stackWordContainer);

                frame.Content = stackSource;

                vertical.Children.Add(frame);

                return new ViewCell { View = vertical };
            });
            // Items the collection creates from now on are built by the factory above.
            CollectionViewWords.ItemTemplate = template;
        }

    }
}
