namespace Dictionary.Core.Models
{
    /// <summary>
    /// French adjective meaning of the French word it points to by FrenchWordId.
    /// </summary>
    public class FrenchAdjective
    {
        public int FrenchWordId { get; set; }
        public string FrenchWord { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
