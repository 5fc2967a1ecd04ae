/*
 * Mutable data holder pairing a Dutch word and its Dutch definition with an integer EnglishWordId.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class DutchWord
    {
        public int Id { get; set; }
        public string Word { get; set; }
        public string DutchDefinition { get; set; }
        public int EnglishWordId { get; set; }
    }
}
