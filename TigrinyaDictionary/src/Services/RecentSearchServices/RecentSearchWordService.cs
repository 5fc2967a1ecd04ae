/*
 * Deletes recent-search rows, either all at once or by word id, and keeps the history bounded by
 * trimming the oldest entry whenever the list holds more than 50 rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dictionary.Core.Models;
using TigrinyaDictionary.Services.RecentSearchServices;

namespace TigrinyaDictionary.Services.RecentSearchServices
{
    public partial class RecentSearchWordService : IRecentSearchWordService
    {
        public async Task<bool> DeleteAllRecentSearchAsync()
        {
            var recentDeleteQuery = $"DELETE FROM Recents";

            return await App.Database.DeleteAllRecentSearchedWords(recentDeleteQuery);
        }

        public async Task<List<Recent>> DeleteIfRecentSearchWordsAreMore()
        {
            var recentSearchedWordsList = await GetRecentSearchListAsync();
            // Only one entry is removed per call, so with 53 rows a call leaves 52; the list
            // shrinks to the cap only over repeated calls.
            if (recentSearchedWordsList.Count() > 50)
            {
                // The list comes newest first, so its last entry is the oldest search.
                var recent = recentSearchedWordsList.Select(c => c.WordId).LastOrDefault();
                // The delete matches on WordId, so every row sharing the oldest entry's word id
                // goes, not just that row; the list returned was read before the delete and still
                // includes it.
                await DeleteSingleRecentSearchWordAsync(recent);
                return recentSearchedWordsList;
            }

            return recentSearchedWordsList;
        }

        public async Task<bool> DeleteSingleRecentSearchWordAsync(int recentSearchWordId)
        {
            var recentworDeleteQuery = $"DELETE FROM Recents WHERE WordId = {recentSearchWordId}";
            return await App.Database.DeleteSingleRecentSeacrhedWord(recentworDeleteQuery);
        }
    }
}
