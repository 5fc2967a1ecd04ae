/*
 * Resolves English words from a caller-supplied list: from typed text to a Words record holding
 * its id, from an id back to the word, and from a prefix to up to five suggestions. The first two
 * place the same Id in different fields of Words, engId in one and wordId in the other. Errors
 * inside a try are rethrown as Exception with a context phrase.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TigrinyaDictionary.Services.EnglishWordServices
{
    public class EnglishWordService : IEnglishWordService
    {
        public Words GetEnglishWordId(string SelectedItem, List<EnglishWord> englishWords)
        {
            // Returned with default fields if no word matches.
            var englishWordId = new Words();
            try
            {
                // Both sides are lowercased, so "Dog" matches "DOG"; the lazy filter runs again in
                // Count() and FirstOrDefault.
                var englishWord = englishWords
                                        .Where(c => c.Word?.ToLower() == SelectedItem.ToLower());

                if (englishWord != null && englishWord.Count() > 0)
                {
                    // The word's Id goes into engId and wordId stays unset; only the first match
                    // in list order is used.
                    englishWordId = englishWord.Select(c => new Words
                    {
                        Word  = c.Word,
                        engId = c.Id
                    }).FirstOrDefault();
                }

                return englishWordId;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting English word Id.");
            }

        }

        public List<string> GetEnglishWordsFromSearchBox(string searchWord, List<EnglishWord> englishWords)
        {
            try
            {
                var englishWordsSearched = new List<string>();
                var listOfEnglishWords = englishWords
                                    .Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) == true);
                if (listOfEnglishWords != null)
                {
                    // Lowercasing precedes Distinct, so case variants share one slot among the
                    // five returned; an empty searchWord lets every non-null word through.
                    englishWordsSearched = listOfEnglishWords
                                .Select(c => c.Word?.ToLower())
                                .Distinct().Take(5)
                                .ToList();
                }

                return englishWordsSearched;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting English words once user type english word in the search box.");
            }

        }

        public IEnumerable<Words> GetWordFromEnglish(int SelectedItemId, List<EnglishWord> englishWords)
        {
            var getWord = new List<Words>();
            try
            {
                // Null rows are skipped; if several rows share the id, the first in list order
                // wins.
                var englishWord = englishWords.Where(c => c?.Id == SelectedItemId).FirstOrDefault();
                if (englishWord != null)
                {
                    // Unlike GetEnglishWordId, the Id is stored in wordId here and engId is left
                    // unset.
                    var newWord = new Words
                    {
                        Word = englishWord.Word,
                        wordId = englishWord.Id
                    };


                    getWord.Add(newWord);
                }

                // Holds zero or one item.
                return getWord;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting English words filtered by english word Id.");
            }

        }
    }
}
