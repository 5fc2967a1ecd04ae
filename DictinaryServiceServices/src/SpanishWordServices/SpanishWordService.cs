/*
 * Looks up Spanish words in a list supplied on every call and returns Words records linking each
 * to its English counterpart. Callers can resolve typed text to an English id, list the Spanish
 * words tied to an English id, or fetch up to five prefix suggestions. Nothing is cached. Errors
 * inside a try are rethrown as Exception with a context phrase appended.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.SpanishWordServices
{
    public class SpanishWordService : ISpanishWordService
    {
        public Words GetEnglishWordIdFromSpanish(string SelectedItem, List<SpanishWord> spanishWords)
        {
            // Stays an empty Words, with default ids, when no word matches.
            var spanishWordId = new Words();
            try
            {
                // Case is ignored by lowercasing both sides; a null SelectedItem throws once
                // Count() enumerates the filter, and the catch rewraps that error.
                var spanishWord = spanishWords
                                        .Where(c => c.Word?.ToLower() == SelectedItem.ToLower());

                if (spanishWord != null && spanishWord.Count() > 0)
                {
                    // When several entries match, only the first in list order is returned.
                    spanishWordId = spanishWord.Select(c => new Words
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId
                    }).FirstOrDefault();

                }

                return spanishWordId;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an spanish word.");
            }
        }

        public IEnumerable<Words> GetSpanishWord(int SelectedItemId, List<SpanishWord> spanishWords)
        {
            IEnumerable<Words> words = new List<Words>();
            try
            {
                // Rows with a null reference are excluded, since a null EnglishWordId never equals
                // SelectedItemId.
                var spanishWord = spanishWords
                                        .Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
                if (spanishWord.Count > 0)
                {
                    // The projection is deferred and runs each time the caller enumerates the
                    // result, outside the try.
                    words = spanishWord.Select(c => new Words
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id
                    });
                    
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting spanish word Id.");
            }
        }

        public List<string> GetSpanishWordsFromSearchBox(string searchWord, List<SpanishWord> spanishWords)
        {
            try
            {
                var words = new List<string>();
                // An empty searchWord matches every non-null word, and rows with a null Word fail
                // the == true test.
                var listOfspanishWords = spanishWords
                                    .Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) == true);
                if (listOfspanishWords != null)
                {
                    // Suggestions are lowercased before Distinct, so differently cased duplicates
                    // count once toward the limit of five.
                    words = listOfspanishWords
                                .Select(c => c.Word?.ToLower())
                                .Distinct().Take(5)
                                .ToList();
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting spanish words once user type spanish word in the search box.");
            }
        }
    }
}
