/*
 * Declares lookups over a caller-supplied list of NorwegianWord entries, keyed by a selected
 * string, an int id, or search text; every call takes the list as an argument.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.NorwegianWordServices
{
    public interface INorwegianWordService
    {
        Words GetWordFromSelectedWord(string SelectedItem, List<NorwegianWord> words);
        IEnumerable<Words> GetWordsFromSelectedId(int SelectedItemId, List<NorwegianWord> words);
        List<string> GetWordsFromSearchBox(string searchWord, List<NorwegianWord> words);
    }
}
