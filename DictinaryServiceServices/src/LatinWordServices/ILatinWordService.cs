/*
 * Declares lookups over a caller-supplied list of LatinWord entries, keyed by a selected string,
 * an int id, or search text; every call takes the list as an argument.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.LatinWordServices
{
    public interface ILatinWordService
    {
        Words GetEnglishWordIdFromLatin(string SelectedItem, List<LatinWord> latinWords);
        IEnumerable<Words> GetLatinWord(int SelectedItemId, List<LatinWord> latinWords);
        List<string> GetLatinWordsFromSearchBox(string searchWord, List<LatinWord> latinWords);

    }
}
