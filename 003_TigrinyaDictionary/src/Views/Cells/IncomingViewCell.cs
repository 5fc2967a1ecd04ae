using Xamarin.Forms;

namespace TigrinyaDictionary.Views.Cells
{
    /// <summary>
    /// An answer, drawn at the start of the row; the list is rotated, so the cell is turned back.
    /// </summary>
    public class IncomingViewCell : ViewCell
    {
        public IncomingViewCell()
        {
            var text = new Label { TextColor = Color.FromHex("Black") };
            text.SetBinding(Label.TextProperty, "Text");
            View = new Frame
            {
                Content = text,
                CornerRadius = 10,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 5),
                BackgroundColor = Color.FromHex("#E4E6EB"),
                HorizontalOptions = LayoutOptions.Start,
                Rotation = 180,
                FlowDirection = FlowDirection.LeftToRight
            };
        }
    }
}
