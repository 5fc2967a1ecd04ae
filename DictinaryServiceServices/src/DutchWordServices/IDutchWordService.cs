/*
 * Declares lookups over a caller-supplied list of DutchWord entries, keyed by a selected string,
 * an int id, or search text; every call takes the list as an argument.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.DutchWordServices
{
    public interface IDutchWordService
    {
        Words GetWordFromSelectedWord(string SelectedItem, List<DutchWord> words);
        IEnumerable<Words> GetWordsFromSelectedId(int SelectedItemId, List<DutchWord> words);
        List<string> GetWordsFromSearchBox(string searchWord, List<DutchWord> words);
    }
}
