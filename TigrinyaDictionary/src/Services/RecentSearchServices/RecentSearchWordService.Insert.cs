/*
 * Builds and runs the SQL insert that records one searched word in the Recents table.
 */
using System;
using System.Threading.Tasks;
using Dictionary.Core.Models;

namespace TigrinyaDictionary.Services.RecentSearchServices
{
    public partial class RecentSearchWordService
    {
        public async Task<bool> InsertRecentSearchWordAsync(Recent recent)
        {
            // WordId and EnglishWordId go in unquoted as numbers; the five text columns are
            // quoted, and EscapeSql doubles any embedded single quote so the quote cannot end the
            // literal.
            var insertRecentSearchWord = "INSERT INTO Recents(WordId, Word, EnglishWordId, SourceLanguage, FavoriteButtonColor, TargetLanguage, TargetLanguageWord) " +
                          $" VALUES({recent.WordId},'{EscapeSql(recent.Word)}', {recent.EnglishWordId}, '{EscapeSql(recent.SourceLanguage)}', " +
                          "'"+ EscapeSql(recent.FavoriteButtonColor) + "', '"+ EscapeSql(recent.TargetLanguage) + "', '"+ EscapeSql(recent.TargetLanguageWord) + "') ";

            return await App.Database.InsertRecentSearchedWord(insertRecentSearchWord);
        }

        /// <summary>
        /// A null value comes back as null and ends up as an empty string between the quotes.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
    }
}
