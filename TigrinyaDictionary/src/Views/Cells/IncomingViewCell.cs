using Xamarin.Forms;

namespace TigrinyaDictionary.Views.Cells
{
    /// <summary>
    /// An answer, drawn at the start of the row.
    /// </summary>
    public class IncomingViewCell : MessageViewCell
    {
        public IncomingViewCell() : base(LayoutOptions.Start, "#E4E6EB", "#000000")
        {
        }
    }
}
