/*
 * Resolves Arabic words against a list handed in on each call; nothing is cached or shared.
 * GetArabicWordsFromSearchBox feeds suggestions. GetEnglishWordIdFromArabic maps a chosen word to
 * a Words carrying its EnglishWordId as engId, and GetArabicWord uses such an id to list the
 * matching Arabic entries. A failure is rethrown as a new Exception with a context phrase after
 * the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.ArabicWordServices;

public class ArabicWordService : IArabicWordService
{
    /// <summary>
    /// Null elements never equal SelectedItemId, so they are dropped. With no match, the initial
    /// empty list comes back.
    /// </summary>
    public IEnumerable<Words> GetArabicWord(int SelectedItemId, List<ArabicWord> arabicWords)
    {
        IEnumerable<Words> FilteredArabicWords = new List<Words>();
        try
        {
            var words = arabicWords.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
            if (words.Count > 0)
            {
                FilteredArabicWords = words.Select(c => new Words { Word = c.Word, engId = c.EnglishWordId, wordId = c.Id });
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting arabic word Id.");
        }
        return FilteredArabicWords;
    }

    /// <summary>
    /// Uses an ordinal, case-insensitive prefix test and skips entries whose Word is null. Results
    /// are lowercased before Distinct, then cut to at most five.
    /// </summary>
    public List<string> GetArabicWordsFromSearchBox(string searchWord, List<ArabicWord> arabicWords)
    {
        List<string> ArabicWords = new List<string>();
        try
        {
            var arabicWordsStartsWithSearchWord = arabicWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
            if (arabicWordsStartsWithSearchWord != null)
            {
                ArabicWords = arabicWordsStartsWithSearchWord.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting arabic words once user type arabic word in the search box.");
        }
        return ArabicWords;
    }

    /// <summary>
    /// Both sides are lowercased, so case differences are ignored. When several entries match, only
    /// the first in list order is used, and a blank Words signals none.
    /// </summary>
    public Words GetEnglishWordIdFromArabic(string SelectedItem, List<ArabicWord> arabicWords)
    {
        Words englishWordId = new Words();
        try
        {
            var arabicWordFilter = arabicWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
            if (arabicWordFilter != null && arabicWordFilter.Count() > 0)
            {
                englishWordId = arabicWordFilter.Select(c => new Words { Word = c.Word, wordId = c.Id, engId = c.EnglishWordId }).FirstOrDefault();
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an arabic word.");
        }
        return englishWordId;
    }
}
