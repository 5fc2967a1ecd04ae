/*
 * Tests the word lookup services on small in-memory lists, with no app or database. They cover
 * case-insensitive lookups from a word to its English id, from an English id to every linked word,
 * search-box suggestions with their limit of five, the wrapping of failures, splitting of
 * comma-separated similar words, language codes, and mapping of definitions filtered by word id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dictinary.Service.Services.EnglishWordServices;
using Dictinary.Service.Services.FrenchWordServices;
using Dictinary.Service.Services.GenericWordServices;
using Dictinary.Service.Services.LatinWordServices;
using Dictinary.Service.Services.SwedishWordServices;
using Dictinary.Service.Services.TigrinyaWordServices;
using Dictionary.Core.Models;
using TigrinyaDictionary.Services.EnglishWordServices;
using Xunit;

namespace Tests
{
    public class WordServiceTests
    {
        /// <summary>
        /// "House" and "house" collide once case is ignored, and the null word at Id 5 checks that
        /// searches skip it without failing.
        /// </summary>
        private static readonly List<EnglishWord> englishWords = new List<EnglishWord>
        {
            new EnglishWord { Id = 1, Word = "House" },
            new EnglishWord { Id = 2, Word = "horse" },
            new EnglishWord { Id = 3, Word = "house" },
            new EnglishWord { Id = 4, Word = "good" },
            new EnglishWord { Id = 5, Word = null }
        };

        /// <summary>
        /// Two rows share one word but point at English ids 4 and 7, and 7 has no English entry.
        /// </summary>
        private static readonly List<TigrinyaWord> tigrinyaWords = new List<TigrinyaWord>
        {
            new TigrinyaWord { Id = 11, Word = "ገዛ", TigGeezPronoun = "geza", EnglishWordId = 1 },
            new TigrinyaWord { Id = 14, Word = "ጽቡቕ", EnglishWordId = 4 },
            new TigrinyaWord { Id = 17, Word = "ጽቡቕ", EnglishWordId = 7 }
        };

        [Fact]
        public void LooksUpAWordsEnglishIdItsWordsAndSuggestions()
        {
            var english = new EnglishWordService();
            var tigrinya = new TigrinyaWordService();

            // "HOUSE" matches both Id 1 and Id 3 ignoring case; the first in list order, Id 1, is
            // returned.
            Assert.Equal(1, english.GetEnglishWordId("HOUSE", englishWords).engId);
            var tigrinyaWord = Assert.Single(tigrinya.GetTigrinyaWord(1, tigrinyaWords));
            // The row's Id comes back as wordId and its pronunciation as tigWord.
            Assert.Equal(("ገዛ", 11, "geza"), (tigrinyaWord.Word, tigrinyaWord.wordId, tigrinyaWord.tigWord));
            // Every row carrying the word yields its English id in list order, including 7, which
            // has no English entry.
            Assert.Equal(new[] { 4, 7 }, tigrinya.GetEnglishWordIdFromTigrinya("ጽቡቕ", tigrinyaWords).Select(w => w.engId));
            // "HO" matches House, horse and house; results are lowercased and the repeated "house"
            // is dropped, leaving house then horse.
            Assert.Equal(new[] { "house", "horse" }, english.GetEnglishWordsFromSearchBox("HO", englishWords));

            // A word that is not there gives an empty entry, no words and no suggestions.
            Assert.Equal(0, english.GetEnglishWordId("tree", englishWords).engId);
            // An English id with no linked row gives an empty list rather than null.
            Assert.Empty(tigrinya.GetTigrinyaWord(9, tigrinyaWords));
            // No French word matches "x", so there are no suggestions.
            Assert.Empty(new FrenchWordService().GetFrenchWordsFromSearchBox("x", new List<FrenchWord> { new FrenchWord { Word = "maison" } }));

            // Latin and Swedish words lead to their English entry, and it to every word linked to it.
            var latin = new List<LatinWord> { new LatinWord { Id = 21, Word = "domus", EnglishWordId = 1 }, new LatinWord { Id = 1, Word = "liber", EnglishWordId = 3 }, new LatinWord { Id = 22, Word = "aedes", EnglishWordId = 1 } };
            // Case is ignored here as well: "Domus" finds row 21 and its English id 1.
            Assert.Equal(1, new LatinWordService().GetEnglishWordIdFromLatin("Domus", latin).engId);
            // Rows are picked by EnglishWordId and not by row Id, so "liber", whose row Id is 1,
            // is left out.
            Assert.Equal(new[] { "domus", "aedes" }, new LatinWordService().GetLatinWord(1, latin).Select(w => w.Word));
            var swedish = new List<SwedishWord> { new SwedishWord { Id = 31, Word = "hus", EnglishWordId = 1 }, new SwedishWord { Id = 1, Word = "bok", EnglishWordId = 3 }, new SwedishWord { Id = 32, Word = "bostad", EnglishWordId = 1 } };
            var swedishWord = new SwedishWordService().GetEnglishWordIdFromSwedish("Hus", swedish);
            // The Swedish lookup returns both the English id and the matching row's own Id.
            Assert.Equal((1, 31), (swedishWord.engId, swedishWord.wordId));
            Assert.Equal(new[] { "hus", "bostad" }, new SwedishWordService().GetSwedishWord(1, swedish).Select(w => w.Word));
        }

        [Fact]
        public void SuggestsAtMostFiveWordsAndWrapsFailures()
        {
            // All eight words mot0 to mot7 match "MOT" when case is ignored.
            var words = Enumerable.Range(0, 8).Select(i => new FrenchWord { Id = i, Word = "mot" + i, EnglishWordId = i }).ToList();
            // Only five of the eight matches are returned.
            Assert.Equal(5, new FrenchWordService().GetFrenchWordsFromSearchBox("MOT", words).Count);

            // A null search word fails inside the service; the failure is rethrown as a plain
            // Exception, the exact type Assert.Throws demands, with a fixed message ending.
            var error = Assert.Throws<Exception>(() => new EnglishWordService().GetEnglishWordId(null, englishWords));
            Assert.EndsWith(" an error while getting English word Id.", error.Message);
        }

        [Fact]
        public void SplitsSimilarWordsAndMapsLanguageCodes()
        {
            var service = new WordService();

            // The first three parts fill tigWord, engWord and Word, the English parts lowercased,
            // and the fourth part is ignored.
            var similar = Assert.Single(service.GetSimilarWords("ገዛ,Home,Residence,extra"));
            Assert.Equal(("ገዛ", "home", "residence"), (similar.tigWord, similar.engWord, similar.Word));
            // With only two parts, Word is a single space.
            Assert.Equal(" ", Assert.Single(service.GetSimilarWords("a,b")).Word);
            // Whitespace-only or null input gives an empty list rather than an error.
            Assert.Empty(service.GetSimilarWords("  "));
            Assert.Empty(service.GetSimilarWords(null));

            // Language names map to ISO 639 codes: Norwegian to "nb", Tigrinya to "ti".
            Assert.Equal("nb", service.GetLanguage("Norwegian"));
            Assert.Equal("ti", service.GetLanguage("Tigrinya"));
            // A name outside the mapping, here lowercase "german", gives an empty string.
            Assert.Equal(string.Empty, service.GetLanguage("german"));
        }

        [Fact]
        public void MapsTheDefinitionsOfOneWord()
        {
            // The null entry in the middle checks that mapping skips it without failing.
            var nouns = new List<Noun>
            {
                new Noun { EnglishWordId = 1, EnglishWord = "house", Definition = "a building", Example = "a new house", Synonymous = "ገዛ,home,residence", Phonetic = "/haʊs/" },
                null,
                new Noun { EnglishWordId = 2, EnglishWord = "water", Definition = "a liquid" }
            };
            // Only the noun with EnglishWordId 1 is mapped, and all six of its fields are carried
            // over.
            var definition = Assert.Single(new EnglishWordDefinitionService().GetEnglishWordNounDefinition(nouns, 1));
            Assert.Equal(("house", 1, "a building", "a new house", "ገዛ,home,residence", "/haʊs/"),
                (definition.Word, definition.WordId, definition.Definition, definition.Example, definition.Synonymous, definition.Phonetic));

            var adjectives = new List<FrenchAdjective> { new FrenchAdjective { FrenchWordId = 4, FrenchWord = "bon", Definition = "qui convient" } };
            Assert.Equal("bon", Assert.Single(new FrenchWordDefinitionService().GetFrenchWordAdjectiveDefinition(adjectives, 4)).Word);
            // Adjectives are filtered by FrenchWordId, so an id with no entry gives an empty list.
            Assert.Empty(new FrenchWordDefinitionService().GetFrenchWordAdjectiveDefinition(adjectives, 1));
        }
    }
}
