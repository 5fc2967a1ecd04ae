/*
 * Plain data holder for an Amharic word, its Amharic definition text and an int English word id.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class AmharicWord
    {
        public int Id { get; set; }
        public string Word { get; set; }
        public string AmharicDefinition { get; set; }
        public int EnglishWordId { get; set; }
    }
}
