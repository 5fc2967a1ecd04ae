/*
 * Reads recent searches from App.Database, newest first by Id, and offers a blocking check for
 * whether any exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dictionary.Core.Models;

namespace TigrinyaDictionary.Services.RecentSearchServices
{
    public partial class RecentSearchWordService
    {
        public async Task<List<Recent>> GetRecentSearchListAsync()
        {
            List<Recent> recentlist =  await App.Database.GetRecentSearchWordsListAsync();
            // Descending Id is the order DeleteIfRecentSearchWordsAreMore treats as newest first.
            return recentlist.OrderByDescending(c => c.Id).ToList();
        }

        /// <summary>
        /// Blocks the calling thread until the list is loaded; returns true when at least one row
        /// exists.
        /// </summary>
        public bool HasRecentSearches()
        {
            bool hasRecentSearches = false;
            // Task.Run keeps the awaited query off the blocked caller's context.
            Task.Run(async () => { hasRecentSearches = (await GetRecentSearchListAsync()).Count > 0; }).Wait();
            return hasRecentSearches;
        }
    }
}
