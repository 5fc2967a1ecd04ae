/*
 * Declares French noun and adjective definition lookups. Each takes a typed record list and a word
 * id and returns WordDefinition entries.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.FrenchWordServices
{
	public interface IFrenchWordDefinitionService
	{
		List<WordDefinition> GetFrenchWordNounDefinition(List<FrenchNoun> nouns, int wordId);
		List<WordDefinition> GetFrenchWordAdjectiveDefinition(List<FrenchAdjective> adjectives, int wordId);
	}
}
