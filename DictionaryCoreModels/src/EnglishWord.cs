/*
 * Plain data holder for an English word, with only an int Id and its text.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class EnglishWord
    {
        public int Id { get; set; }
        public string Word { get; set; }

      
    }
}
