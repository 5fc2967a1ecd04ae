namespace Dictionary.Core.Models
{
    /// <summary>
    /// One noun or adjective meaning of a word in any language, as the definition services map it.
    /// </summary>
    public class WordDefinition
    {
        public int WordId { get; set; }
        public string Word { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
