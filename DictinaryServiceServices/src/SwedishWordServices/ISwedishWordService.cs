/*
 * Declares lookups over a caller-supplied list of SwedishWord entries, keyed by a selected string,
 * an int id, or search text; every call takes the list as an argument.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.SwedishWordServices
{
    public interface ISwedishWordService
    {
        Words GetEnglishWordIdFromSwedish(string SelectedItem, List<SwedishWord> swedishWords);
        IEnumerable<Words> GetSwedishWord(int SelectedItemId, List<SwedishWord> swedishWords);
        List<string> GetSwedishWordsFromSearchBox(string searchWord, List<SwedishWord> swedishWords);
    }
}
