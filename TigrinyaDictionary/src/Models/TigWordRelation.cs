/*
 * Describes one Tigrinya word with its type, pronunciation and example, plus engTig, the link rows
 * joining it to English words.
 */
using System.Collections.Generic;

namespace TigrinyaDictionary.Models
{
    public class TigWordRelation
    {
        public int tigId { get; set; }
        public string tigWord { get; set; }
        public string tigWordType { get; set; }
        public string tigPron { get; set; }
        public string example { get; set; }
        public ICollection<EngTigRelation> engTig { get; set; }
    }
}
