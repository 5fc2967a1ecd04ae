/*
 * Searches a caller-supplied in-memory list of German words in three ways. It matches exact
 * spelling to get the linked English word id, matches an English word id to list German
 * translations, and matches a prefix for up to five suggestions. Any failure is rethrown as a
 * plain Exception whose message is the original message plus a description.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.GermanWordServices
{
    public class GermanWordService : IGermanWordService
    {
        #region Get English word Id from German word
        public Words GetEnglishWordIdFromGerman(string SelectedItem, List<GermanWord> germanWords)
        {
            var words = new Words();
            try
            {
                // Both sides are lowercased, so matching ignores case. Rows with a null Word never
                // match. A null SelectedItem throws when Count enumerates, and the catch rewraps
                // it.
                var germanWord = germanWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (germanWord != null && germanWord.Count() > 0)
                {
                    // Only the first match in list order is used. With no match, the empty Words
                    // created above is returned, never null.
                    words = germanWord.Select(c => new Words
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId
                    }).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an german word.");
            }

            return words;
        }
        #endregion

        #region Get German words
        public IEnumerable<Words> GetGermanWord(int SelectedItemId, List<GermanWord> germanWords)
        {
            IEnumerable<Words> germanWord = new List<Words>();
            try
            {
                // Null rows are skipped. The Select below stays lazy, so new Words objects are
                // built each time the result is enumerated.
                var words = germanWords.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
                if (words.Count > 0)
                {
                    germanWord = words.Select(c => new Words
                    {
                        Word = c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id
                    });
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message + " an error while getting german word Id.");
            }

            return germanWord;
        }
        #endregion
        #region Get German word from the search box if the word starts with the displayed item
        public List<string> GetGermanWordsFromSearchBox(string searchWord, List<GermanWord> germanWords)
        {
            var listOfGermanWords = new List<string>();

            try
            {
                var listOfSearchedGermanWords = germanWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
                if (listOfSearchedGermanWords != null)
                {
                    // Lowercasing before Distinct merges spellings that differ only in case. For
                    // example, Haus, haus and Hausaufgabe give "haus" and "hausaufgabe". A null
                    // searchWord makes StartsWith throw here.
                    listOfGermanWords = listOfSearchedGermanWords.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message + " an error while getting german  words once user type german word in the search box.");
            }

            return listOfGermanWords;
        }
        #endregion
    }
}
