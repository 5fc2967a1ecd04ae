/*
 * Declares lookups over a caller-supplied list of HebrewWord entries, keyed by a selected string,
 * an int id, or search text; every call takes the list as an argument.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.HebrewWordServices
{
    public interface IHebrewWordService
    {
        Words GetWordFromSelectedWord(string SelectedItem, List<HebrewWord> words);
        IEnumerable<Words> GetWordsFromSelectedId(int SelectedItemId, List<HebrewWord> words);
        List<string> GetWordsFromSearchBox(string searchWord, List<HebrewWord> words);
    }
}
