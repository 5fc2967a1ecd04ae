using Xamarin.Forms;

namespace TigrinyaDictionary.Views.Cells
{
    /// <summary>
    /// A question the user sent, drawn at the end of the row.
    /// </summary>
    public class OutgoingViewCell : MessageViewCell
    {
        public OutgoingViewCell() : base(LayoutOptions.End, "#318FED", "#FFFFFF")
        {
        }
    }
}
