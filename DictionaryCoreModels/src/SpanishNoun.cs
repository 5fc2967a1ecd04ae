namespace Dictionary.Core.Models
{
    /// <summary>
    /// Spanish noun meaning of the Spanish word it points to by SpanishWordId.
    /// </summary>
    public class SpanishNoun
    {
        public int SpanishWordId { get; set; }
        public string SpanishWord { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
