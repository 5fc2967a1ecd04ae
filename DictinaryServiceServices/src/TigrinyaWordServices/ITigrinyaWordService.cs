/*
 * Declares the Tigrinya lookups. Unlike the other per-language interfaces, the selected-word
 * lookup returns a List of Words rather than a single Words.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.TigrinyaWordServices
{
	public interface ITigrinyaWordService
	{
		List<Words> GetEnglishWordIdFromTigrinya(string SelectedItem, List<TigrinyaWord> tigrinyaWords);
		IEnumerable<Words> GetTigrinyaWord(int SelectedItemId, List<TigrinyaWord> tigrinyaWords);
		List<string> GetTigrinyaWordsFromSearchBox(string searchWord, List<TigrinyaWord> tigrinyaWords);
	}
}
