/*
 * Declares Italian noun and adjective definition lookups. Each pairs a typed record list with a
 * word id and yields WordDefinition entries.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.ItalianWordServices
{
	public interface IItalianWordDefinitionService
	{
		List<WordDefinition> GetItalianWordNounDefinition(List<ItalianNoun> nouns, int wordId);
		List<WordDefinition> GetItalianWordAdjectiveDefinition(List<ItalianAdjective> adjectives, int wordId);
	}
}
