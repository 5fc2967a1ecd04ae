/*
 * Plain data holder for a Spanish word with an int Id and an English word id.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class SpanishWord
    {
        public int Id { get; set; }
        public string Word { get; set; }
        public int EnglishWordId { get; set; }
    }
}
