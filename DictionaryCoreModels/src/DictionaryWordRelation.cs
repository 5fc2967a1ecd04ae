/*
 * Holds its own Id plus seven int word ids, one per named language, with EnglisWordId spelled as
 * it stands. Any id left unset stays 0.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class DictionaryWordRelation
    {
        public int Id { get; set; }

        public int EnglisWordId { get; set; }

        public int TigrinyaWordId { get; set; }

        public int ArabicWordId { get; set; }

        public int AmharicWordId { get; set; }

        public int FrenchWordId { get; set; }

        public int GermanWordId { get; set; }

        public int SpanishWordId { get; set; }
    }
}
