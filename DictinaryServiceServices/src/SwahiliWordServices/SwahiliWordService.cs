/*
 * Finds Swahili entries in a list passed in by the caller and maps them to Words records carrying
 * their own id and linked English id. Lookups run by case-insensitive text, by English id, or by
 * prefix for search suggestions capped at five. The class keeps no fields. Failures inside a try
 * come back as Exception with an added message.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.SwahiliWordServices
{
    public class SwahiliWordService : ISwahiliWordService
    {
        public Words GetEnglishWordIdFromSwahili(string SelectedItem, List<SwahiliWord> swahiliWords)
        {
            // Default result when there is no match: a Words with unset fields.
            var swahiliWordId = new Words();
            try
            {
                // Deferred filter, evaluated again by Count() and by FirstOrDefault; null Word
                // values never match.
                var swahiliWord = swahiliWords
                                        .Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
                if (swahiliWord != null && swahiliWord.Count() > 0)
                {
                    // Takes only the earliest match in list order.
                    swahiliWordId = swahiliWord.Select(c => new Words
                    {
                        Word = c.Word,
                        wordId = c.Id,
                        engId = c.EnglishWordId
                    }).FirstOrDefault();
                    
                }

                return swahiliWordId;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an Swahili word.");
            }
        }

        public IEnumerable<Words> GetSwahiliWord(int SelectedItemId, List<SwahiliWord> swahiliWords)
        {

            IEnumerable<Words> words = new List<Words>();
            try
            {
                // A null row yields null from c?.EnglishWordId, so it cannot equal the id and is
                // filtered out.
                var swahiliWord = swahiliWords
                                        .Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
                if (swahiliWord.Count > 0)
                {
                    // This Select is lazy, so the records are created during the caller's
                    // enumeration, after the try block has been left.
                    words = swahiliWord.Select(c => new Words
                    {
                        Word =  c.Word,
                        engId = c.EnglishWordId,
                        wordId = c.Id
                    });
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting Swahili word Id.");
            }
        }

        public List<string> GetSwahiliWordsFromSearchBox(string searchWord, List<SwahiliWord> swahiliWords)
        {
            try
            {
                var words = new List<string>();
                // Prefix matching ignores case; with an empty searchWord every non-null word
                // qualifies.
                var listOfSwahiliWords = swahiliWords
                                    .Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) == true);
                if (listOfSwahiliWords != null)
                {
                    // Because lowercasing happens before Distinct, "Maji" and "maji" give one
                    // suggestion; at most five are kept, in list order.
                    words = listOfSwahiliWords
                                .Select(c => c.Word?.ToLower())
                                .Distinct().Take(5)
                                .ToList();
                }

                return words;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " an error while getting Swahili words once user type amharic word in the search box.");
            }

        }
    }
}
