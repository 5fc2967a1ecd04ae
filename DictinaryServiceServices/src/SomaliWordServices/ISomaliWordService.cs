/*
 * Declares the Somali per-language lookups: selected word to Words, English id to Somali Words,
 * and search-box suggestions as strings.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.SomaliWordServices
{
	public interface ISomaliWordService
	{
		Words GetEnglishWordIdFromSomali(string SelectedItem, List<SomaliWord> somaliWords);
		IEnumerable<Words> GetSomaliWord(int SelectedItemId, List<SomaliWord> somaliWords);
		List<string> GetSomaliWordsFromSearchBox(string searchWord, List<SomaliWord> somaliWords);
	}
}
