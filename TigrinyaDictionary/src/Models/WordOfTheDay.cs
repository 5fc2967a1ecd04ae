/*
 * Ties a word id and an English word id to an optional date, under its own Id.
 */
using System;

namespace TigrinyaDictionary.Models
{
    public class WordOfTheDay
    {
        public int Id { get; set; }

        public int WordId { get; set; }

        public int EnglishWordId
        {
            get;set;

        }
        public DateTime? Date { get; set; }
    }
}
