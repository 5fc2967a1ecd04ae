/*
 * Matches Tigrinya entries in a caller-supplied list and projects them into Words records. Exact
 * text lookup returns every matching entry, not just the first. Lookup by English id also copies
 * the TigGeezPronoun value into tigWord. Prefix search returns up to five lowercased suggestions.
 * Exceptions inside a try are rethrown as Exception with an added context phrase.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.TigrinyaWordServices
{
    public class TigrinyaWordService : ITigrinyaWordService
    {
        public List<Words> GetEnglishWordIdFromTigrinya(string SelectedItem, List<TigrinyaWord> tigrinyaWords)
        {
            // Stays an empty list when nothing matches, so callers get an empty list rather than
            // null.
            var tigrinyaWordIds = new List<Words>();
            try
            {
                // Comparison lowercases both sides, and a null Word never matches.
                var tigrinyaWord = tigrinyaWords
                                        .Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (tigrinyaWord != null && tigrinyaWord.Count() > 0)
                {
                    // Unlike the other languages' lookups, all matches are returned in list order,
                    // so a word linked to two English ids gives two records.
                    tigrinyaWordIds = tigrinyaWord.Select(c => new Words
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId
                    }).ToList();
                    
                }
                return tigrinyaWordIds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an tigrinya word.");
            }
        }

        public IEnumerable<Words> GetTigrinyaWord(int SelectedItemId, List<TigrinyaWord> tigrinyaWords)
        {
            IEnumerable<Words> words = new List<Words>();
            try
            {
                // Null rows fall out because c?.EnglishWordId is null and cannot equal
                // SelectedItemId.
                var tigrinyaWord = tigrinyaWords
                                        .Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
                if (tigrinyaWord.Count > 0)
                {
                    // Deferred projection: the records, including tigWord taken from
                    // TigGeezPronoun, are built when the caller enumerates, outside the try.
                    words = tigrinyaWord.Select(c => new Words
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id,
                        tigWord = c.TigGeezPronoun
                    });
                    
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting tigrinya word Id.");
            }
        }

        public List<string> GetTigrinyaWordsFromSearchBox(string searchWord, List<TigrinyaWord> tigrinyaWords)
        {
            try
            {
                var words = new List<string>();
                var listOfTigrinyaWords = tigrinyaWords
                                    .Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) == true);
                if (listOfTigrinyaWords != null)
                {
                    // Lowercased before Distinct, so case variants merge; at most five
                    // suggestions, in list order, and an empty searchWord lets every non-null word
                    // through.
                    words = listOfTigrinyaWords
                                .Select(c => c.Word?.ToLower())
                                .Distinct().Take(5)
                                .ToList();
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting tigrinya words once user type tigrinya word in the search box.");
            }

        }
    }
}
