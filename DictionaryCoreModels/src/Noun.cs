namespace Dictionary.Core.Models
{
    /// <summary>
    /// English noun meaning of the English word it points to; Synonymous holds "tig,eng,word".
    /// </summary>
    public class Noun
    {
        public int EnglishWordId { get; set; }
        public string EnglishWord { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
