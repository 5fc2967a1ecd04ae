/*
 * Declares a similar-words lookup returning Words and a string-to-string language lookup.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.GenericWordServices
{
	public interface IWordService
	{
		List<Words> GetSimilarWords(string similarWords);
        string GetLanguage(string sourceLanguage);
    }
}
