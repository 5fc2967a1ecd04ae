/*
 * Looks up Amharic entries in a list the caller passes in: by linked English word id, by
 * case-insensitive spelling, or by typed prefix for search suggestions. The service keeps no
 * state, and each lookup rethrows any failure as a plain Exception whose message adds a note to
 * the original.
 */
using Dictinary.Service.Services.BaseServices;
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Linq;
using System;
namespace Dictinary.Service.Services.AmhricWordServices
{
    /// <summary>
    /// service for getting the amharic words.
    /// </summary>
    public class AmharicWordService : IAmharicWordService
    {
        /// <summary>
        /// returns amharic words equivalent to the english one which is specified by the english word Id.
        /// </summary>
        /// <param name="SelectedItemId"> the selected item Id</param>
        public IEnumerable<Words> GetAmharicWords(int SelectedItemId, List<AmharicWord> amharicWords)
        {
            IEnumerable<Words> words = new List<Words>();
            try
            {
                // Null entries give a null id and so never match; Distinct then drops repeats by
                // the entries' own equality.
                var matchingWords = amharicWords.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();

                if (matchingWords.Count > 0)
                {
                    // This projection is deferred, so it runs outside the try each time the caller
                    // enumerates; with no match, the empty list is returned.
                    words = matchingWords.Select(c => new Words()
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id,
                        WordDefinition = c.AmharicDefinition
                    });
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting amharic word.");
            }
            return words;
        }
        public Words GetAmharicWordIdFromAmharic(string SelectedItem, List<AmharicWord> amharicWords)
        {
            var word = new Words();
            try
            {
                // Both sides are lowercased, so "Selam" finds a stored "selam"; a null
                // SelectedItem throws here and is rethrown below.
                var items = amharicWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (items != null && items.Count() > 0)
                {
                    // Only the first match is taken; with none, the blank Words created above is
                    // returned with default fields.
                    word = items.Select(c => new Words()
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId,
                        WordDefinition = c.AmharicDefinition
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an amharic word."); }
            return word;
        }
        public List<string> GetAmharicWordsFromSearchBox(string searchWord, List<AmharicWord> amharicWords)
        {
            List<string> words = new List<string>();
            try
            {
                var listOfwords = amharicWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfwords != null)
                {
                    // Lowercasing before Distinct folds "Abc" and "abc" into one suggestion, and
                    // Take keeps at most five, in list order.
                    words = listOfwords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting amharic words once user type tigrinya word in the search box.");
            }
            return words;
        }
    }
}
