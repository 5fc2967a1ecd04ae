using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace TigrinyaDictionary.Controls
{
    /// <summary>
    /// A ListView that hands each item appearing or disappearing to a command, so the chat's view
    /// model can count the messages the user has not scrolled to.
    /// </summary>
    public class ExtendedListView : ListView
    {
        public static readonly BindableProperty ItemAppearingCommandProperty = BindableProperty.Create(nameof(ItemAppearingCommand), typeof(ICommand), typeof(ExtendedListView));

        public static readonly BindableProperty ItemDisappearingCommandProperty = BindableProperty.Create(nameof(ItemDisappearingCommand), typeof(ICommand), typeof(ExtendedListView));

        public ExtendedListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            ItemAppearing += (sender, e) => ItemAppearingCommand?.Execute(e.Item);
            ItemDisappearing += (sender, e) => ItemDisappearingCommand?.Execute(e.Item);
        }

        public ICommand ItemAppearingCommand
        {
            get { return (ICommand)GetValue(ItemAppearingCommandProperty); }
            set { SetValue(ItemAppearingCommandProperty, value); }
        }

        public ICommand ItemDisappearingCommand
        {
            get { return (ICommand)GetValue(ItemDisappearingCommandProperty); }
            set { SetValue(ItemDisappearingCommandProperty, value); }
        }

        /// <summary>
        /// Scrolls to the first item, which the rotated chat list draws at the bottom.
        /// </summary>
        public void ScrollToFirst()
        {
            var first = ItemsSource?.Cast<object>().FirstOrDefault();
            if (first != null)
            {
                ScrollTo(first, ScrollToPosition.Start, false);
            }
        }
    }
}
