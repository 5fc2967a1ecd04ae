/*
 * Filters Italian adjective or noun rows down to one word id and maps each kept row to the shared
 * WordDefinition model. Each public method filters first and then passes the filtered list to its
 * private mapper. No state is kept between calls.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.ItalianWordServices
{
    public class ItalianWordDefinitionService: IItalianWordDefinitionService
    {
        #region Get Italian word Adjective Definition 
        public List<WordDefinition> GetItalianWordAdjectiveDefinition(List<ItalianAdjective> adjectives, int wordId)
        {
            // Null elements drop out because c?.ItalianWordId is then null, which never equals an
            // int. A null list makes Where throw.
            var listOfItalianAdjectives = adjectives.Where(c => c?.ItalianWordId == wordId).ToList();
            return MapItalianAdjectivesToWordDefinition(listOfItalianAdjectives);
        }
        #endregion
        #region Get Italian word noun Definition 
        public List<WordDefinition> GetItalianWordNounDefinition(List<ItalianNoun> nouns, int wordId)
        {
            // This uses the same filter as the adjective path. When nothing matches, the result is
            // an empty list, not null.
            var listOfItalianNouns = nouns.Where(c => c?.ItalianWordId == wordId).ToList();
            return MapItalianNounsToWordDefinition(listOfItalianNouns);
        }

        #endregion

        #region Map Italian words to wordDefinition model
        private List<WordDefinition> MapItalianAdjectivesToWordDefinition(List<ItalianAdjective> listOfItalianAdjectives)
        {
            // Copies six fields one-to-one into a new WordDefinition per row, keeping input order.
            return listOfItalianAdjectives.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.ItalianWord,
                WordId = c.ItalianWordId,
                Phonetic = c.Phonetic
            }).ToList();
        }

        private List<WordDefinition> MapItalianNounsToWordDefinition(List<ItalianNoun> listOfItalianNouns)
        {
            return listOfItalianNouns.Select(c => new WordDefinition
            {
                Example = c.Example,
                Definition = c.Definition,
                Synonymous = c.Synonymous,
                Word = c.ItalianWord,
                WordId = c.ItalianWordId,
                Phonetic = c.Phonetic
            }).ToList();
        }
        #endregion
    }
}
