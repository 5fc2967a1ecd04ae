/*
 * Declares the Swahili per-language lookups: selected word to Words, English id to Swahili Words,
 * and search-box suggestions as strings.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.SwahiliWordServices
{
	public interface ISwahiliWordService
	{
		Words GetEnglishWordIdFromSwahili(string SelectedItem, List<SwahiliWord> swahiliWords);
		IEnumerable<Words> GetSwahiliWord(int SelectedItemId, List<SwahiliWord> swahiliWords);
		List<string> GetSwahiliWordsFromSearchBox(string searchWord, List<SwahiliWord> swahiliWords);
	}
}
