namespace Dictionary.Core.Models
{
    /// <summary>
    /// German adjective meaning of the German word it points to by GermanWordId.
    /// </summary>
    public class GermanAdjective
    {
        public int GermanWordId { get; set; }
        public string GermanWord { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
