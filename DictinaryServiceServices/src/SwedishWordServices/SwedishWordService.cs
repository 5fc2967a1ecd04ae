using Dictinary.Service.Services.BaseServices;
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.SwedishWordServices
{  
    /// <summary>
    /// service for getting the swedish words.
    /// </summary>
    public class SwedishWordService : ISwedishWordService
    {
        /// <summary>
        /// returns a single swedish word which matches with the selected word.
        /// </summary>
        /// <param name="SelectedItem"> the selected word</param>
        /// <param name="swedishWords"> the list of swedish words</param>
        public Words GetEnglishWordIdFromSwedish(string SelectedItem, List<SwedishWord> swedishWords)
        {
            // An unmatched word returns this empty Words object, never null, so callers must check
            // its fields rather than test for null.
            var word = new Words();
            try
            {
                // ToLower uses the current culture, so a match can differ between cultures. A null
                // SelectedItem throws here, and the catch below rethrows it as a plain Exception.
                var items = swedishWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (items != null && items.Count() > 0)
                {
                    // Only the first match is used when several entries share the same spelling in
                    // different casing.
                    word = items.Select(c => new Words()
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        WordDefinition = c.SwedishDefinition,
                        wordId = c.Id 
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting swedish word Id."); }
            return word;
        }
      
        
        /// <summary>
        /// gets swedish words that starts with the searched word.
        /// </summary>
        /// <param name="searchWord"></param>
        public List<string> GetSwedishWordsFromSearchBox(string searchWord, List<SwedishWord> swedishWords)
        {
            List<string> swedish = new List<string>();
            try
            {
                // The match is ordinal and ignores case. Entries with a null Word are skipped. An
                // empty searchWord matches every other entry.
                var listOfwords = swedishWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfwords != null)
                {
                    // Lowercasing before Distinct merges casings, so "Hus" and "hus" give one
                    // suggestion. Take runs after Distinct, so up to five unique strings come back
                    // in list order.
                    swedish = listOfwords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting swedish words once user type english word in the search box.");
            }
            return swedish;
        }
        /// <summary>
        /// returns the swedish words equivalent to the english one which is specified by the english word Id.
        /// </summary>
        /// <param name="SelectedItemId"> the selected item Id</param>
        public IEnumerable<Words> GetSwedishWord(int SelectedItemId, List<SwedishWord> swedishWords)
        {
            // This holds every entry linked to the English word SelectedItemId.
            List<Words> words = new List<Words>();
            try
            {
                // c?. lets null entries pass here.
                foreach (var swedishWord in swedishWords.Where(c => c?.EnglishWordId == SelectedItemId))
                {
                    Words wordobj = new Words()
                    {
                        Word = swedishWord.Word,
                        wordId = swedishWord.Id,
                        WordDefinition = swedishWord.SwedishDefinition,
                        engId = swedishWord.EnglishWordId,
                        
                    };
                    words.Add(wordobj);
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting swedish words filtered by english word Id."); }
            return words;
        }
    }
}
