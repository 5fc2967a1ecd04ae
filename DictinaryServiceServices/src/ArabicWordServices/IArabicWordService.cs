/*
 * Declares the Arabic lookup contract. ArabicWordService implements it by matching words and
 * English ids within the list passed to each call.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.ArabicWordServices
{
	public interface IArabicWordService
	{
		Words GetEnglishWordIdFromArabic(string SelectedItem, List<ArabicWord> arabicWords);
		IEnumerable<Words> GetArabicWord(int SelectedItemId, List<ArabicWord> arabicWords);
		List<string> GetArabicWordsFromSearchBox(string searchWord, List<ArabicWord> arabicWords);
	}
}
