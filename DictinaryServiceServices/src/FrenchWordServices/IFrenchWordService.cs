/*
 * Declares the French lookups that FrenchWordService implements: exact match to English id,
 * listing by English id, and prefix suggestions.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.FrenchWordServices
{
	public interface IFrenchWordService
	{
		Words GetEnglishWordIdFromFrench(string SelectedItem, List<FrenchWord> frenchWords);
		IEnumerable<Words> GetFrenchWord(int SelectedItemId, List<FrenchWord> frenchWords);
		List<string> GetFrenchWordsFromSearchBox(string searchWord, List<FrenchWord> frenchWords);
	}
}
