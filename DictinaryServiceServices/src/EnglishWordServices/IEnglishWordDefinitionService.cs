/*
 * Declares the noun and adjective definition lookups that EnglishWordDefinitionService implements
 * by filtering on EnglishWordId.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.EnglishWordServices
{
	public interface IEnglishWordDefinitionService
	{
		List<WordDefinition> GetEnglishWordNounDefinition(List<Noun> nouns, int wordId);
		List<WordDefinition> GetEnglishWordAdjectiveDefinition(List<Adjective> adjectives, int wordId);
	}
}
