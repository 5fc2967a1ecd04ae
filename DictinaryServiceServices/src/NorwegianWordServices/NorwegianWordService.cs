using Dictinary.Service.Services.BaseServices;
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.NorwegianWordServices
{
    /// <summary>
    /// service for getting the norwegian words.
    /// </summary>
    public class NorwegianWordService : INorwegianWordService
    {
        /// <summary>
        /// returns a single norwegian word which matches with the selected word.
        /// </summary>
        /// <param name="SelectedItem"> the selected word</param>
        /// <param name="words"> the list of norwegian words</param>
        public Words GetWordFromSelectedWord(string SelectedItem, List<NorwegianWord> words)
        {
            // An unmatched word returns this empty Words object, never null.
            var word = new Words();
            try
            {
                // ToLower uses the current culture. A null SelectedItem or a null list entry
                // throws, and the catch rethrows it with the message extended.
                var items = words.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (items != null && items.Count() > 0)
                {
                    word = items.Select(c => new Words()
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId,
                        WordDefinition = c.NorwegianDefinition
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an norwegian word."); }
            return word;
        }
        /// <summary>
        /// gets norwegian words that starts with the searched word.
        /// </summary>
        /// <param name="searchWord"></param>
        public List<string> GetWordsFromSearchBox(string searchWord, List<NorwegianWord> words)
        {
            List<string> searchedWords = new List<string>();
            try
            {
                // The comparison is ordinal and ignores case. An empty searchWord matches every
                // entry whose Word is not null.
                var listOfwords = words.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfwords != null)
                {
                    // Lowercasing before Distinct merges casings, and Take(5) keeps the first five
                    // unique suggestions in list order.
                    searchedWords = listOfwords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting norwegian words once user type tigrinya word in the search box.");
            }
            return searchedWords;
        }
        /// <summary>
        /// returns norwegian words equivalent to the english one which is specified by the english word Id.
        /// </summary>
        /// <param name="SelectedItemId"> the selected item Id</param>
        public IEnumerable<Words> GetWordsFromSelectedId(int SelectedItemId, List<NorwegianWord> words)
        {
            // If nothing matches, an empty list is returned, not null.
            IEnumerable<Words> filteredWords = new List<Words>();
            try
            {
                // Distinct uses the entity type's default equality, and ToList takes a snapshot of
                // the matches.
                var matchingWords = words.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();

                if (matchingWords.Count > 0)
                {
                    // Select is deferred, so each enumeration builds new Words objects. This
                    // mapping runs outside the try block.
                    filteredWords = matchingWords.Select(c => new Words()
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id,
                        WordDefinition = c.NorwegianDefinition
                    });
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting norwegian word.");
            }
            return filteredWords;
        }
    }
}
