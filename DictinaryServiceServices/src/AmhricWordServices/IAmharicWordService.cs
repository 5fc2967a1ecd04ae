/*
 * Declares three Amharic lookups over a list the caller passes in: words linked to an English id,
 * one word by spelling, and prefix suggestions.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
namespace Dictinary.Service.Services.AmhricWordServices
{
    public interface IAmharicWordService
    {
        IEnumerable<Words> GetAmharicWords(int SelectedItemId, List<AmharicWord> amharicWords);
        Words GetAmharicWordIdFromAmharic(string SelectedItem, List<AmharicWord> amharicWords);
        List<string> GetAmharicWordsFromSearchBox(string searchWord, List<AmharicWord> amharicWords);
    }
}
