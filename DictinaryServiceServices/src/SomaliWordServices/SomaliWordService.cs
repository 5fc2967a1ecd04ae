/*
 * Looks up Somali entries in a caller-supplied in-memory list and projects them into Words
 * records. One method finds an entry by case-insensitive exact text, one lists entries linked to
 * an English id, and one builds prefix suggestions for a search box. No state is kept between
 * calls. Any exception raised inside a try is rethrown as a plain Exception with a context phrase
 * appended.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.SomaliWordServices
{
    public class SomaliWordService : ISomaliWordService
    {
        public Words GetEnglishWordIdFromSomali(string SelectedItem, List<SomaliWord> somaliWords)
        {
            // Returned with default fields when nothing matches.
            var somaliWordId = new Words();
            try
            {
                // The filter is lazy, so Count() and FirstOrDefault below each run it again;
                // entries with a null Word never match.
                var somaliWord = somaliWords
                                        .Where(c => c.Word?.ToLower() == SelectedItem.ToLower());

                if (somaliWord != null && somaliWord.Count() > 0)
                {
                    // Only the first match in list order is kept, so for "Cat" and "CAT" a search
                    // for "cat" returns "Cat".
                    somaliWordId = somaliWord.Select(c => new Words
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId
                    }).FirstOrDefault();

                }

                return somaliWordId;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an Somali word.");
            }
        }

        public IEnumerable<Words> GetSomaliWord(int SelectedItemId, List<SomaliWord> somaliWords)
        {

            IEnumerable<Words> words = new List<Words>();
            try
            {
                // Null entries drop out because c?.EnglishWordId is null for them and never equals
                // an int.
                var somaliWord = somaliWords
                                        .Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
                if (somaliWord.Count > 0)
                {
                    // Select is deferred, so the Words objects are built when the caller
                    // enumerates, outside this try.
                    words = somaliWord.Select(c => new Words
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
                throw new Exception(ex.Message + " an error while getting Somali word Id.");
            }
        }

        public List<string> GetSomaliWordsFromSearchBox(string searchWord, List<SomaliWord> somaliWords)
        {
            try
            {
                var words = new List<string>();
                var listOfSomaliWords = somaliWords
                                    .Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) == true);
                if (listOfSomaliWords != null)
                {
                    // Lowercasing before Distinct folds "Cat" and "cat" into one suggestion, and
                    // at most five come back in list order.
                    words = listOfSomaliWords
                                .Select(c => c.Word?.ToLower())
                                .Distinct().Take(5)
                                .ToList();
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting Somali words once user type amharic word in the search box.");
            }

        }
    }
}
