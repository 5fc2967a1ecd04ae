/*
 * Returns the stored word-of-the-day rows straight from App.Database, with no filtering or
 * ordering.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.WordOfTheDayServices
{
    public partial class WordOfTheDayService
    {
        public async Task<List<TigrinyaDictionary.Models.WordOfTheDay>> GetWordOfTheDayListAsync()
        {
            return (await App.Database?.GetWordOfTheDayListAsync());
        }
    }
}
