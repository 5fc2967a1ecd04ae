/*
 * Looks up Amharic entries in a list the caller passes in and keeps no state between calls.
 * GetAmharicWordsFromSearchBox gives prefix suggestions. GetEnglishWordIdFromAmharic turns a
 * chosen word into a Words whose engId is its EnglishWordId, and GetAmharicWord filters on such an
 * id to list every Amharic entry tied to it. Every method rethrows a failure as a new Exception
 * whose message is the original one followed by a context phrase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.AmharicWordServices;

public class AmharicWordService : IAmharicWordService
{
    /// <summary>
    /// The ?. comparison skips null elements. The Select is deferred, so fresh Words objects are
    /// built each time the result is enumerated, after this method has returned.
    /// </summary>
    public IEnumerable<Words> GetAmharicWord(int SelectedItemId, List<AmharicWord> amharicWords)
    {
        IEnumerable<Words> FilteredAmharicWords = new List<Words>();
        try
        {
            var words = amharicWords.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
            if (words.Count > 0)
            {
                FilteredAmharicWords = words.Select(c => new Words { Word = c.Word, engId = c.EnglishWordId, wordId = c.Id });
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting amharic word Id.");
        }
        return FilteredAmharicWords;
    }

    /// <summary>
    /// An empty searchWord matches every non-null Word. For "se" over "Selam", "selam" and "Sew",
    /// the result is "selam" and "sew", because lowercasing happens before Distinct and Take(5).
    /// </summary>
    public List<string> GetAmharicWordsFromSearchBox(string searchWord, List<AmharicWord> amharicWords)
    {
        List<string> AmharicWords = new List<string>();
        try
        {
            var amharicWordsStartsWithSearchWord = amharicWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
            if (amharicWordsStartsWithSearchWord != null)
            {
                AmharicWords = amharicWordsStartsWithSearchWord.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting amharic words once user type amharic word in the search box.");
        }
        return AmharicWords;
    }

    /// <summary>
    /// Returns a blank new Words, not null, when nothing matches. A null SelectedItem only throws
    /// if the list has elements, because the lambda runs once per element.
    /// </summary>
    public Words GetEnglishWordIdFromAmharic(string SelectedItem, List<AmharicWord> amharicWords)
    {
        Words englishWordId = new Words();
        try
        {
            var amharicWordFilter = amharicWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
            if (amharicWordFilter != null && amharicWordFilter.Count() > 0)
            {
                englishWordId = amharicWordFilter.Select(c => new Words { Word = c.Word, wordId = c.Id, engId = c.EnglishWordId }).FirstOrDefault();
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an amharic word.");
        }
        return englishWordId;
    }
}
