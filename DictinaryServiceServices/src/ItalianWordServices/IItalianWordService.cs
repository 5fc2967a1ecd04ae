/*
 * Declares the Italian per-language lookups: selected word to Words, English id to Italian Words,
 * and search-box suggestions as strings.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.ItalianWordServices
{
	public interface IItalianWordService
	{
		Words GetEnglishWordIdFromItalian(string SelectedItem, List<ItalianWord> italianWords);
		IEnumerable<Words> GetItalianWord(int SelectedItemId, List<ItalianWord> italianWords);
		List<string> GetItalianWordsFromSearchBox(string searchWord, List<ItalianWord> italianWords);
	}
}
