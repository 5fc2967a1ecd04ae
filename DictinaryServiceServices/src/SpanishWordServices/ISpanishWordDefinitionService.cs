/*
 * Declares Spanish noun and adjective definition lookups. Each pairs a typed record list with a
 * word id and yields WordDefinition entries.
 */
using System.Collections.Generic;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.SpanishWordServices
{
	public interface ISpanishWordDefinitionService
	{
		List<WordDefinition> GetSpanishWordNounDefinition(List<SpanishNoun> nouns, int wordId);
		List<WordDefinition> GetSpanishWordAdjectiveDefinition(List<SpanishAdjective> adjectives, int wordId);
	}
}
