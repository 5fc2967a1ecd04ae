/*
 * Declares the Spanish per-language lookups: selected word to Words, English id to Spanish Words,
 * and search-box suggestions as strings.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.SpanishWordServices
{
	public interface ISpanishWordService
	{
		Words GetEnglishWordIdFromSpanish(string SelectedItem, List<SpanishWord> spanishWords);
		IEnumerable<Words> GetSpanishWord(int SelectedItemId, List<SpanishWord> spanishWords);
		List<string> GetSpanishWordsFromSearchBox(string searchWord, List<SpanishWord> spanishWords);
	}
}
