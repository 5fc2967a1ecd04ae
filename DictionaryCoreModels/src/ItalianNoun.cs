namespace Dictionary.Core.Models
{
    /// <summary>
    /// Italian noun meaning of the Italian word it points to by ItalianWordId.
    /// </summary>
    public class ItalianNoun
    {
        public int ItalianWordId { get; set; }
        public string ItalianWord { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
