/*
 * Plain data holder for an Arabic word with an int Id and an English word id.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class ArabicWord
    {
        public int Id { get; set; }
        public string Word { get; set; }
        public int EnglishWordId { get; set; }
    }
}
