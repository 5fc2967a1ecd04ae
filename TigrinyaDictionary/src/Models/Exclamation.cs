/*
 * Holds one exclamation entry with its word, definition, example, pronunciation and synonyms,
 * linked to an English word by both engId and the engword object.
 */
namespace TigrinyaDictionary.Models
{
    public class Exclamation
    {
        public int exclamationId { get; set; }
        public string definition { get; set; }
        public string example { get; set; }
        public string phonetic { get; set; }
        public string synonymous { get; set; }
        public string word { get; set; }
        public int engId { get; set; }
        public EngWord engword { get; set; }
    }
}
