/*
 * Filters German adjective or noun rows down to one word id and maps each kept row to the shared
 * WordDefinition model. Each public method filters first and then hands the filtered list to its
 * private mapper. No state is kept between calls.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.GermanWordServices
{
    public class GermanWordDefinitionService: IGermanWordDefinitionService
    {

        #region Get German word Adjective Definition 
        public List<WordDefinition> GetGermanWordAdjectiveDefinition(List<GermanAdjective> adjectives, int wordId)
        {
            // Null elements drop out because c?.GermanWordId is then null, which never equals an
            // int. A null list makes Where throw.
            var listOfGermanAdjectives = adjectives.Where(c => c?.GermanWordId == wordId).ToList();
            return MapGermanAdjectivesToWordDefinition(listOfGermanAdjectives);
        }
        #endregion

        #region Get German word noun Definition 
        public List<WordDefinition> GetGermanWordNounDefinition(List<GermanNoun> nouns, int wordId)
        {
            // This uses the same filter as the adjective path. When nothing matches, the result is
            // an empty list, not null.
            var listOfGermanNouns = nouns.Where(c => c?.GermanWordId == wordId).ToList();
            return MapGermanNounsToWordDefinition(listOfGermanNouns);
        }

        #endregion

        #region Map German words to wordDefinition model
        private List<WordDefinition> MapGermanAdjectivesToWordDefinition(List<GermanAdjective> listOfGermanAdjectives)
        {
            // Copies six fields one-to-one into a new WordDefinition per row, keeping input order.
            return listOfGermanAdjectives.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.GermanWord,
                WordId = c.GermanWordId,
                Phonetic = c.Phonetic
            }).ToList();
        }

        private List<WordDefinition> MapGermanNounsToWordDefinition(List<GermanNoun> listOfGermanNouns)
        {
            return listOfGermanNouns.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.GermanWord,
                WordId = c.GermanWordId,
                Phonetic = c.Phonetic
            }).ToList();
        }
        #endregion
    }
}
