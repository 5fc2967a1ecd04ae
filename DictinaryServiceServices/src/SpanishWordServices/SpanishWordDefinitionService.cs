/*
 * Turns Spanish adjective and noun rows that belong to one Spanish word id into WordDefinition
 * records. Each public method filters its list by SpanishWordId and hands the matches to a private
 * mapper that copies the same six fields. Without a try block, exceptions reach the caller
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;


using Dictionary.Core.Models;


namespace Dictinary.Service.Services.SpanishWordServices
{
    public class SpanishWordDefinitionService : ISpanishWordDefinitionService
    {
        public List<WordDefinition> GetSpanishWordAdjectiveDefinition(List<SpanishAdjective> adjectives, int wordId)
        {
            // Null rows are skipped because c?.SpanishWordId is null for them; no match gives an
            // empty list rather than null.
            var spanishAdjectives = adjectives.Where(c => c?.SpanishWordId == wordId).ToList();

            return MapSpanishAdjectivesToWordDefinition(spanishAdjectives);

        }

        public List<WordDefinition> GetSpanishWordNounDefinition(List<SpanishNoun> nouns, int wordId)
        {
            var spanishNouns = nouns.Where(c => c?.SpanishWordId == wordId).ToList();

            return MapSpanishNounsToWordDefinition(spanishNouns);
        }

        private List<WordDefinition> MapSpanishAdjectivesToWordDefinition(List<SpanishAdjective> listOfSpanishAdjectives)
        {
            // The mapper keeps input order and copies fields without checking them, so a null row
            // in a list passed here directly would throw.
            return listOfSpanishAdjectives.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.SpanishWord,
                WordId = c.SpanishWordId,
                Phonetic = c.Phonetic
            }).ToList();

        }

        private List<WordDefinition> MapSpanishNounsToWordDefinition(List<SpanishNoun> listOfSpanishNouns)
        {
            return listOfSpanishNouns.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.SpanishWord,
                WordId = c.SpanishWordId,
                Phonetic = c.Phonetic
            }).ToList();

        }
    }
}
