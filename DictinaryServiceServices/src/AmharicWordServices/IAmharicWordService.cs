/*
 * Declares the Amharic lookups, each working over a caller-supplied list: word to English id,
 * English id to Amharic words, and search-box suggestions.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.AmharicWordServices;

public interface IAmharicWordService
{
    Words GetEnglishWordIdFromAmharic(string SelectedItem, List<AmharicWord> amharicWords);
    IEnumerable<Words> GetAmharicWord(int SelectedItemId, List<AmharicWord> amharicWords);
    List<string> GetAmharicWordsFromSearchBox(string searchWord, List<AmharicWord> amharicWords);
}
