/*
 * Declares German noun and adjective definition lookups. Both take a record list and a word id and
 * return WordDefinition entries.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.GermanWordServices
{
	public interface IGermanWordDefinitionService
	{
		List<WordDefinition> GetGermanWordNounDefinition(List<GermanNoun> nouns, int wordId);
		List<WordDefinition> GetGermanWordAdjectiveDefinition(List<GermanAdjective> adjectives, int wordId);
	}
}
