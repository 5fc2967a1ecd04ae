/*
 * Searches a caller-supplied in-memory list of Italian words in three ways. It matches exact
 * spelling to get the linked English word id, matches a prefix for up to five suggestions, and
 * matches an English word id to list Italian translations. Any failure is rethrown as a plain
 * Exception whose message is the original message plus a description.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.ItalianWordServices
{
    public class ItalianWordService : IItalianWordService
    {
        #region Get English word Id from Italian word
        public Words GetEnglishWordIdFromItalian(string SelectedItem, List<ItalianWord> italianWords)
        {
            var words = new Words();
            try
            {
                // Both sides are lowercased, so matching ignores case. Rows with a null Word never
                // match. A null SelectedItem throws when Count enumerates, and the catch rewraps
                // it.
                var italianWordFilter = italianWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (italianWordFilter != null && italianWordFilter.Count() > 0)
                {
                    // Only the first match in list order is used. With no match, the empty Words
                    // created above is returned, never null.
                    words = italianWordFilter.Select(c => new Words
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an italian word.");
            }
            
            return words;
        }

        #endregion

        #region Get Italian word from the search box if the word starts with the displayed item
        public List<string> GetItalianWordsFromSearchBox(string searchWord, List<ItalianWord> italianWords)
        {
            var listOfItalianWords = new List<string>();

            try
            {
                var listOfSearchedItalianWords = italianWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfSearchedItalianWords != null)
                {
                    // Lowercasing before Distinct merges case variants. The first five distinct
                    // words in list order are kept. For example, Casa, casa and casale give "casa"
                    // and "casale". A null searchWord makes StartsWith throw here.
                    listOfItalianWords = listOfSearchedItalianWords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message + " an error while getting italian words once user type italian word in the search box.");
            }

            return listOfItalianWords;
        }
        #endregion

        #region Get Italian words

        public IEnumerable<Words> GetItalianWord(int SelectedItemId, List<ItalianWord> italianWords)
        {
            IEnumerable<Words> italianWord = new List<Words>();
            
            try
            {
                // Null rows are skipped. The Select below stays lazy, so new Words objects are
                // built each time the result is enumerated.
                var word = italianWords.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
                if (word.Count > 0)
                {
                    // With no match, the empty List created above is returned, so callers never
                    // get null.
                    italianWord = word.Select(c => new Words
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id
                    });
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message + " an error while getting italian word Id.");
            }
            
            return italianWord;
        }

        #endregion
    }
}
