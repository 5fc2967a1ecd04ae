/*
 * Declares lookups over a list of BaseEntity: one entry by its spelling, entries by selected id,
 * and string suggestions for a search box.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;

namespace Dictinary.Service.Services.BaseServices
{
    public interface IBaseWordService
    {
        Words GetWordFromSelectedWord(string SelectedItem, List<BaseEntity> words);
        IEnumerable<Words> GetWordsFromSelectedId(int SelectedItemId, List<BaseEntity> words);
        List<string> GetWordsFromSearchBox(string searchWord, List<BaseEntity> words);
    }
}
