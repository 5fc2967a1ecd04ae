/*
 * Flat holder that puts English and Tigrinya fields in one object: both words, a type, pronoun,
 * example and definition, plus wordId, engId and tigId. Property names keep their mixed casing as
 * they stand.
 */
namespace Dictionary.Core.Models
{
    public class Words
    {
        public int wordId { get; set; }
        public string engWord { get; set; }
        public string Word { get; set; }
        public string tigWord { get; set; }
        public string wordType { get; set; }
        public string tigpronoun { get; set; }
        public string example { get; set; }
        public string WordDefinition { get; set; }
        public int engId { get; set; }
        public int tigId { get; set; }
    }
}
