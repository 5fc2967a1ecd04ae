/*
 * Declares the German per-language lookups: selected word to Words, English id to German Words,
 * and search-box suggestions as strings.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.GermanWordServices
{
	public interface IGermanWordService
	{
		Words GetEnglishWordIdFromGerman(string SelectedItem, List<GermanWord> germanWords);
		IEnumerable<Words> GetGermanWord(int SelectedItemId, List<GermanWord> germanWords);
		List<string> GetGermanWordsFromSearchBox(string searchWord, List<GermanWord> germanWords);
	}
}
