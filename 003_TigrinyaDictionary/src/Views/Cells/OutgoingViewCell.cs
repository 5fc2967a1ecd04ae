using Xamarin.Forms;

namespace TigrinyaDictionary.Views.Cells
{
    /// <summary>
    /// A question the user sent, drawn at the end of the row; the list is rotated, so the cell is turned back.
    /// </summary>
    public class OutgoingViewCell : ViewCell
    {
        public OutgoingViewCell()
        {
            var text = new Label { TextColor = Color.FromHex("White") };
            text.SetBinding(Label.TextProperty, "Text");
            View = new Frame
            {
                Content = text,
                CornerRadius = 10,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 5),
                BackgroundColor = Color.FromHex("#318FED"),
                HorizontalOptions = LayoutOptions.End,
                Rotation = 180,
                FlowDirection = FlowDirection.LeftToRight
            };
        }
    }
}
