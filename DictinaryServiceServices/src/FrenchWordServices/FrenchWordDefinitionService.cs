/*
 * Filters French adjective or noun rows down to one word id and maps each kept row to the shared
 * WordDefinition model. Each public method filters first and then passes the filtered list to its
 * private mapper. No state is kept between calls.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.FrenchWordServices
{
    public class FrenchWordDefinitionService: IFrenchWordDefinitionService
    {
        #region Get French word Adjective Definition 
        public List<WordDefinition> GetFrenchWordAdjectiveDefinition(List<FrenchAdjective> adjectives, int wordId)
        {
            // Null elements are skipped because c?.FrenchWordId is then null, which never equals
            // an int. A null list makes Where throw.
            var listOfFrenchAdjectives = adjectives.Where(c => c?.FrenchWordId == wordId).ToList();
            return MapFrenchAdjectivesToWordDefinition(listOfFrenchAdjectives);
        }
        #endregion

        #region Get French word noun Definition 
        public List<WordDefinition> GetFrenchWordNounDefinition(List<FrenchNoun> nouns, int wordId)
        {
            // This uses the same filter as the adjective path. When no row matches, the result is
            // an empty list, not null.
            var listOfFrenchNouns = nouns.Where(c => c?.FrenchWordId == wordId).ToList();
            return MapFrenchNounsToWordDefinition(listOfFrenchNouns);
        }

        #endregion

        #region Map French words to wordDefinition model
        private List<WordDefinition> MapFrenchNounsToWordDefinition(List<FrenchNoun> listOfFrenchNouns)
        {
            // Copies six fields one-to-one into a new WordDefinition per row, in input order.
            return listOfFrenchNouns.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.FrenchWord,
                WordId = c.FrenchWordId,
                Phonetic = c.Phonetic
            }).ToList();
        }

        private List<WordDefinition> MapFrenchAdjectivesToWordDefinition(List<FrenchAdjective> listOfFrenchAdjectives)
        {
            return listOfFrenchAdjectives.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.FrenchWord,
                WordId = c.FrenchWordId,
                Phonetic = c.Phonetic
            }).ToList();
        }
        #endregion
    }
}
