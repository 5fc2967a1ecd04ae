/*
 * Plain data holder for a Swahili word with an int Id and an English word id.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class SwahiliWord
    {
        public int Id { get; set; }
        public string Word { get; set; }
        public int EnglishWordId { get; set; }
    }
}
