/*
 * Turns English noun and adjective records into WordDefinition entries for one word id. Each
 * public method filters its list on EnglishWordId, skipping null elements. A private mapper then
 * copies example, definition, synonyms, word, id and phonetic. No exceptions are caught in this
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using Dictionary.Core.Models;

namespace Dictinary.Service.Services.EnglishWordServices;

public class EnglishWordDefinitionService : IEnglishWordDefinitionService
{
    
    /// <summary>
    /// An id with no adjectives gives an empty list, not null. A null list throws
    /// ArgumentNullException from Where.
    /// </summary>
    public List<WordDefinition> GetEnglishWordAdjectiveDefinition(List<Adjective> adjectives, int wordId)
    {
        var filteredEnglishAdjectives = adjectives.Where(c => c?.EnglishWordId == wordId).ToList();
        return MapEnglishAdjectivesToWordDefinition(filteredEnglishAdjectives);
    }

    public List<WordDefinition> GetEnglishWordNounDefinition(List<Noun> nouns, int wordId)
    {
        var filteredEnglishNouns = nouns.Where(c => c?.EnglishWordId == wordId).ToList();
        return MapEnglishNounsToWordDefinition(filteredEnglishNouns);
    }

    /// <summary>
    /// Fills the same six fields as the adjective mapper, so both outputs share one shape.
    /// </summary>
    private List<WordDefinition> MapEnglishNounsToWordDefinition(List<Noun> listOfEnglishNouns)
    {
        return listOfEnglishNouns.Select(c => new WordDefinition{ 
            Example = c.Example, Definition = c.Definition, Synonymous = c.Synonymous,
            Word = c.EnglishWord, WordId = c.EnglishWordId, Phonetic = c.Phonetic
        }).ToList();
    }

    private List<WordDefinition> MapEnglishAdjectivesToWordDefinition(List<Adjective> listOfEnglishAdjectives)
    {
        return listOfEnglishAdjectives.Select(c => new WordDefinition
        {
            Example = c.Example,
            Definition = c.Definition,
            Synonymous = c.Synonymous,
            Word = c.EnglishWord,
            WordId = c.EnglishWordId,
            Phonetic = c.Phonetic
        }).ToList();
    }
}
