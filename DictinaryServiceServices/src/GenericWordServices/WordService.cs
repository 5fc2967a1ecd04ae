/*
 * Two independent string helpers. One turns an English language name into a short language code.
 * The other splits a comma-separated string into at most one lowercased Words record. They share
 * no state.
 */
using Dictionary.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dictinary.Service.Services.GenericWordServices
{
    public class WordService : IWordService
    {
        public string GetLanguage(string sourceLanguage)
        {
            var language = string.Empty;

            // Matching is exact and case-sensitive, so "french" or " French" falls to default, as
            // does null. For example, "Norwegian" yields "nb".
            switch (sourceLanguage)
            {
                case "Arabic":
                    language = "ar";
                    break;
                case "Amharic":
                    language = "am";
                    break;
                case "Dutch":
                    language = "nl";
                    break;
                case "English":
                    language = "en";
                    break;
                case "French":
                    language = "fr";
                    break;
                case "German":
                    language = "de";
                    break;
                case "Hebrew":
                    language = "he";
                    break;
                case "Italian":
                    language = "it";
                    break;
                case "Norwegian":
                    language = "nb";
                    break;
                case "Spanish":
                    language = "es";
                    break;
                case "Swedish":
                    language = "sv";
                    break;
                case "Somali":
                    language = "so";
                    break;
                case "Swahili":
                    language = "sw";
                    break;
                case "Tigrinya":
                    language = "ti";
                    break;
                // Any unknown name leaves language as string.Empty rather than throwing.
                default:
                    break;
            }

            return language;
        }

        public List<Words> GetSimilarWords(string similarWords)
        {

            var listOfSimilarWords = new List<Words>();

            if (similarWords != null && !string.IsNullOrWhiteSpace(similarWords))
            {
                // Positions are fixed: part 0 goes to tigWord, part 1 to engWord and part 2 to
                // Word. Parts after the third are ignored, and nothing is trimmed, so "x, y" gives
                // engWord " y".
                string[] words = similarWords.Split(',');
                var word = new Words();
                // A missing position becomes a single space. For example, "Abc,Def" ends as
                // tigWord "abc", engWord "def" and Word " ".
                word.tigWord = words.ElementAtOrDefault(0) != null ? words[0] : " ";
                word.engWord = words.ElementAtOrDefault(1) != null ? words[1] : " ";
                word.Word = words.ElementAtOrDefault(2) != null ? words[2] : " ";

                // Projects a lowercased copy of the one record. Null, empty or whitespace input
                // skips the block and returns an empty list.
                listOfSimilarWords = new List<Words> { word }.Select(c => new Words
                {
                    Word = c.Word.ToLower(),
                    engWord = c.engWord.ToLower(),
                    tigWord = c.tigWord.ToLower()
                }).ToList();
            }
            return listOfSimilarWords;
        }

    }
}
