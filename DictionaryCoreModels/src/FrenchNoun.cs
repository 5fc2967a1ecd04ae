namespace Dictionary.Core.Models
{
    /// <summary>
    /// French noun meaning of the French word it points to by FrenchWordId.
    /// </summary>
    public class FrenchNoun
    {
        public int FrenchWordId { get; set; }
        public string FrenchWord { get; set; }
        public string Definition { get; set; }
        public string Example { get; set; }
        public string Synonymous { get; set; }
        public string Phonetic { get; set; }
    }
}
