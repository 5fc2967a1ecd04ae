/*
 * Declares English-side lookups over an EnglishWord list: selected word to Words, an id to related
 * Words, and search-box suggestions as strings.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace TigrinyaDictionary.Services.EnglishWordServices
{
	public interface IEnglishWordService
	{
		Words GetEnglishWordId(string SelectedItem, List<EnglishWord> englishWords);
		IEnumerable<Words> GetWordFromEnglish(int SelectedItemId, List<EnglishWord> englishWords);
		List<string> GetEnglishWordsFromSearchBox(string searchWord, List<EnglishWord> englishWords);
	}
}
