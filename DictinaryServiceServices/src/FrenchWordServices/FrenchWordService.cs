/*
 * Serves French lookups over a caller-supplied list and keeps no state between calls.
 * GetFrenchWordsFromSearchBox offers up to five lowercased prefix matches.
 * GetEnglishWordIdFromFrench maps an exact case-insensitive match to a Words carrying its
 * EnglishWordId as engId, and GetFrenchWord lists every French entry for such an id. Each method
 * wraps a failure in a new Exception with a context phrase after the original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.FrenchWordServices;

public class FrenchWordService : IFrenchWordService
{
    /// <summary>
    /// Unlike GetFrenchWord, a null element in frenchWords throws when its Word is read, and that
    /// error is wrapped. With no match, a blank Words is returned.
    /// </summary>
    public Words GetEnglishWordIdFromFrench(string SelectedItem, List<FrenchWord> frenchWords)
    {
        Words englishWordId = new Words();
        try
        {
            var frenchWordFilter = frenchWords.Where(c => c.Word?.ToLower() == SelectedItem.ToLower());
            if 
                (frenchWordFilter != null && frenchWordFilter.Count() > 0)
            {
                englishWordId = frenchWordFilter.Select(c => new Words { Word = c.Word, wordId = c.Id, engId = c.EnglishWordId }).FirstOrDefault();
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting french word Id.");
        }
        return englishWordId;
    }

    /// <summary>
    /// Take(5) runs after Distinct. For example, seven prefix matches that include two case-only
    /// duplicates still yield five distinct strings.
    /// </summary>
    public List<string> GetFrenchWordsFromSearchBox(string searchWord, List<FrenchWord> frenchWords) 
    {
        List<string> FrenchWords = new List<string>();
        try
        {
            var frenchWordsStartsWithSearchWord = frenchWords.Where(c => c.Word?.StartsWith(searchWord, StringComparison.OrdinalIgnoreCase) ?? false);
            if (frenchWordsStartsWithSearchWord != null)
            {
                FrenchWords = frenchWordsStartsWithSearchWord.Select(c => c.Word?.ToLower()).Distinct().Take(5).ToList();
            }
        }
        catch (Exception ex) 
        {
            throw new Exception(ex.Message + " an error while getting french words once user type french word in the search box.");
        }
        return FrenchWords;
    }

    /// <summary>
    /// Returns the untouched empty list when nothing matches. Otherwise it returns a deferred
    /// projection that creates fresh Words on each enumeration.
    /// </summary>
    public IEnumerable<Words> GetFrenchWord(int SelectedItemId, List<FrenchWord> frenchWords)
    {
        IEnumerable<Words> FilteredFrenchWords = new List<Words>();
        try
        {
            var words = frenchWords.Where(c => c?.EnglishWordId == SelectedItemId).Distinct().ToList();
            if (words.Count > 0)
            {
                FilteredFrenchWords = words.Select(c => new Words { Word = c.Word, engId = c.EnglishWordId, wordId = c.Id });
            }
        }
        catch (Exception ex)
        {
            throw new Exception(ex.Message + " an error while getting the correspondent English word Id of an french word.");
        }
        return FilteredFrenchWords;
    }
}
