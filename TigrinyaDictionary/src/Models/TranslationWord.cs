/*
 * Holds an English word and its Tigrinya translation under an id, with a numeric type id.
 */
namespace TigrinyaDictionary.Models
{
    public class TranslationWord
    {
        public int translationId { get; set; }
        public string EnglishWord { get; set; }

        public string TigWord { get; set; }

        public int typeId { get; set; }
    }
}
