/*
 * Adds a word-of-the-day row only if no stored row has the same WordId and EnglishWordId pair, and
 * returns whether it inserted one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.WordOfTheDayServices
{
    public partial class WordOfTheDayService : IWordOfTheDayService
    {
        public async Task<bool> InsertWordOfTheDayDetailAsync(Models.WordOfTheDay wordOfTheDayDetails)
        {
            var wordOfTheDayLists = await GetWordOfTheDayListAsync();

            // The check loads the full list and compares both ids, so the same WordId with a
            // different EnglishWordId is still inserted.
            var isWordExisted = wordOfTheDayLists.Any(c => c.EnglishWordId == wordOfTheDayDetails.EnglishWordId && c.WordId == wordOfTheDayDetails.WordId);
            if (!isWordExisted)
            {
                // All four values, ids included, are written as quoted text after EscapeSql
                // doubles any single quote.
                var insertWordOfTheDay = "INSERT INTO WordOfTheDays(Id, WordId, EnglishWordId, Date) " +
                         $" VALUES('{EscapeSql(wordOfTheDayDetails.Id)}', '{EscapeSql(wordOfTheDayDetails.WordId)}', '{EscapeSql(wordOfTheDayDetails.EnglishWordId)}', '{EscapeSql(wordOfTheDayDetails.Date)}')";

                await App.Database.InsertWordOfTheDay(insertWordOfTheDay);
            }

            // The result of InsertWordOfTheDay is not used; true means an insert was attempted,
            // false means a duplicate was skipped.
            return !isWordExisted;
        }

        private static string EscapeSql(object value)
        {
            return value?.ToString().Replace("'", "''");
        }
    }
}
