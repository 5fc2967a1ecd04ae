using Dictinary.Service.Services.BaseServices;
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.DutchWordServices
{
    /// <summary>
    /// service for getting the Dutch words.
    /// </summary>
    public class DutchWordService : IDutchWordService
    {
        /// <summary>
        /// returns a single Dutch word which matches with the selected word.
        /// </summary>
        /// <param name="SelectedItem"> the selected word</param>
        /// <param name="words"> the list of Dutch words</param>
        public Words GetWordFromSelectedWord(string SelectedItem, List<DutchWord> words)
        {
            // An unmatched word returns this empty Words object, never null.
            var word = new Words();
            try
            {
                // ToLower uses the current culture. A null SelectedItem throws, and the catch
                // rethrows it with the message extended.
                var items = words.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (items != null && items.Count() > 0)
                {
                    word = items.Select(c => new Words()
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId,
                        WordDefinition = c.DutchDefinition
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an dutch word."); }
            return word;
        }
        /// <summary>
        /// gets Dutch words that starts with the searched word.
        /// </summary>
        /// <param name="searchWord"></param>
        public List<string> GetWordsFromSearchBox(string searchWord, List<DutchWord> words)
        {
            List<string> searchedWords = new List<string>();
            try
            {
                // The comparison is ordinal and ignores case. An empty searchWord matches every
                // entry with a non-null Word.
                var listOfwords = words.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfwords != null)
                {
                    // Lowercasing before Distinct merges casings, and at most five unique strings
                    // are kept in list order.
                    searchedWords = listOfwords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting arabic words once user type tigrinya word in the search box.");
            }
            return searchedWords;
        }
        /// <summary>
        /// returns Dutch words equivalent to the english one which is specified by the english word Id.
        /// </summary>
        /// <param name="SelectedItemId"> the selected item Id</param>
        public IEnumerable<Words> GetWordsFromSelectedId(int SelectedItemId, List<DutchWord> words)
        {
            // If no entry links to the id, an empty list is returned, not null.
            IEnumerable<Words> filteredWords = new List<Words>();
            try
            {
                // Distinct uses the entity type's default equality, and ToList snapshots the
                // matches.
                var matchingWords = words.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();

                if (matchingWords.Count > 0)
                {
                    // The mapping is deferred to enumeration, which happens outside the try block.
                    filteredWords = matchingWords.Select(c => new Words()
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id,
                        WordDefinition = c.DutchDefinition
                    });
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting arabic word.");
            }
            return filteredWords;
        }
    }
}
