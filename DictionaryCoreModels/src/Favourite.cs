namespace Dictionary.Core.Models
{
    /// <summary>
    /// A word the user starred, with the pair of languages and the translation that was shown.
    /// </summary>
    public class Favourite
    {
        public int Id { get; set; }
        public int WordId { get; set; }
        public string Word { get; set; }
        public int EnglishWordId { get; set; }
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Holds the star glyph shown beside the word, not a colour.
        /// </summary>
        public string FavoriteButtonColor { get; set; }
        public string TargetLanguage { get; set; }
        public string TargetLanguageWord { get; set; }
    }
}
