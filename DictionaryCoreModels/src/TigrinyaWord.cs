/*
 * Holds a Tigrinya word with its grammar type, TigGeezPronoun, example text and an English word
 * id, more fields than the other language word classes carry.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class TigrinyaWord
    {
        public int Id { get; set; }
        public string Word { get; set; }
        public string TigrinyaGrammerType { get; set; }
        public string TigGeezPronoun { get; set; }
        public string Example { get; set; }
        public int EnglishWordId { get; set; }
    }
}
