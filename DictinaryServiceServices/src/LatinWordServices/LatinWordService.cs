using Dictinary.Service.Services.BaseServices;
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.LatinWordServices
{
    public class LatinWordService : ILatinWordService
    {
        /// <summary>
        /// returns a single latin word which matches with the selected word.
        /// </summary>
        /// <param name="SelectedItem"> the selected word</param>
        /// <param name="latinWords"> the list of latin words</param>
        public Words GetEnglishWordIdFromLatin(string SelectedItem, List<LatinWord> latinWords)
        {
            // An unmatched word returns this empty Words object, never null.
            var word = new Words();
            try
            {
                // ToLower uses the current culture. A null SelectedItem throws, and the catch
                // rethrows it with the message extended.
                var items = latinWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (items != null && items.Count() > 0)
                {
                    // Only Word and engId are set, so WordDefinition and wordId keep their
                    // defaults.
                    word = items.Select(c => new Words()
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting latin word Id."); }
            return word;
        }
        /// <summary>
        /// gets latin words that starts with the searched word.
        /// </summary>
        /// <param name="searchWord"></param>
        public List<string> GetLatinWordsFromSearchBox(string searchWord, List<LatinWord> latinWords)
        {
            List<string> latin = new List<string>();
            try
            {
                // The match is ordinal and ignores case. Null Words are skipped, and an empty
                // searchWord matches all other entries.
                var listOfwords = latinWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfwords != null)
                {
                    // Lowercasing before Distinct merges casings, and at most five unique strings
                    // are kept in list order.
                    latin = listOfwords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting latin words once user type english word in the search box.");
            }
            return latin;
        }
        /// <summary>
        /// returns the latin words equivalent to the english one which is specified by the english word Id.
        /// </summary>
        /// <param name="SelectedItemId"> the selected item Id</param>
        public IEnumerable<Words> GetLatinWord(int SelectedItemId, List<LatinWord> latinWords)
        {
            // This holds every entry linked to the English word SelectedItemId.
            List<Words> words = new List<Words>();
            try
            {
                foreach (var latinWord in latinWords.Where(c => c?.EnglishWordId == SelectedItemId))
                {
                    // No WordDefinition is set for Latin entries.
                    Words wordobj = new Words()
                    {
                        Word = latinWord.Word,
                        wordId = latinWord.Id,
                        engId = latinWord.EnglishWordId
                    };
                    words.Add(wordobj);
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message + " an error while getting latin words filtered by english word Id."); }
            return words;
        }
    }
}
