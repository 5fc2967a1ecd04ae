/*
 * Builds the dictionary page, shows tool tips on five of its buttons once the XAML is loaded, and
 * supplies cells for two lists of related words. Each cell is a one-row grid of two auto-width
 * buttons whose text is bound to "tigWord" and "engWord" on the list item. Both buttons use one
 * style, looked up first in the page resources and then in the application resources.
 */
using System.ComponentModel;
using Dictionary.Core.Models;
using TigrinyaDictionary.ViewModels;
using Xamarin.Forms;
using Dictionary.Core.Services;
using FontAwesome;
using TigrinyaDictionary.Helper;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DictionaryPage : ContentPage
    {
        private const string WordButtonStyleKey = "synonymousButtonStyle";

        public DictionaryPage()
        {
            // InitializeComponent must run first, because it assigns the button fields used below;
            // calling ShowToolTip earlier would reach unassigned fields.
            InitializeComponent();

            BtnAccount.ShowToolTip();
            BtnStar.ShowToolTip();
            BtnSearch.ShowToolTip();
            BtnSpeak.ShowToolTip();
            BtnShare.ShowToolTip();
        }

        // Cell template of the first list of related words.
        private object LoadFirstWordListCell()
        {
            return CreateWordPairCell();
        }

        // Cell template of the second list of related words.
        private object LoadSecondWordListCell()
        {
            return CreateWordPairCell();
        }

        /// <summary>
        /// Both list loaders call this, so every cell gets its own new grid and buttons.
        /// </summary>
        private ViewCell CreateWordPairCell()
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var tigrinyaButton = new Button { Style = FindStyle(WordButtonStyleKey) };
            tigrinyaButton.SetBinding(Button.TextProperty, "tigWord");
            Grid.SetColumn(tigrinyaButton, 0);
            grid.Children.Add(tigrinyaButton);

            var englishButton = new Button { Style = FindStyle(WordButtonStyleKey) };
            englishButton.SetBinding(Button.TextProperty, "engWord");
            Grid.SetColumn(englishButton, 1);
            grid.Children.Add(englishButton);

            return new ViewCell { View = grid };
        }

        private Style FindStyle(string key)
        {
            // A page resource wins over an application resource with the same key. If the first
            // match found is not a Style, or neither holds the key, null is returned and the
            // buttons get no style from here.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }
    }
}
