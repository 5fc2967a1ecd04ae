/*
 * Pairs a title with an icon for one entry in a premium list.
 */
namespace TigrinyaDictionary.Models
{
    public class PremiumItem
    {
        public string Title { get; set; }
        public string Icon { get; set; }
    }
}
