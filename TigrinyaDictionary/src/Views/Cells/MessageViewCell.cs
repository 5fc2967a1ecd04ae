using Xamarin.Forms;

namespace TigrinyaDictionary.Views.Cells
{
    /// <summary>
    /// A chat message's text in a bubble; the list is rotated, so the cell is turned back.
    /// </summary>
    public abstract class MessageViewCell : ViewCell
    {
        protected MessageViewCell(LayoutOptions side, string backgroundColor, string textColor)
        {
            var text = new Label { TextColor = Color.FromHex(textColor) };
            text.SetBinding(Label.TextProperty, "Text");
            View = new Frame
            {
                Content = text,
                CornerRadius = 10,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 5),
                BackgroundColor = Color.FromHex(backgroundColor),
                HorizontalOptions = side,
                Rotation = 180,
                FlowDirection = FlowDirection.LeftToRight
            };
        }
    }
}
