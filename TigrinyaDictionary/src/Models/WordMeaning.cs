/*
 * Wraps a single English word entry and holds nothing besides that one reference.
 */
namespace TigrinyaDictionary.Models
{
    public class WordMeaning
    {
        public EngWord engWord { get; set; }
    }
}
