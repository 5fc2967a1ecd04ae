/*
 * Contract for recent-search history as Recent records: insert, list, delete one by id or all;
 * HasRecentSearches is the only synchronous member.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.RecentSearchServices
{
    public interface IRecentSearchWordService
    {
        /// <summary>
        /// Unlike the other deletions, this returns a list of Recent records rather than a bool.
        /// </summary>
        Task<List<Recent>> DeleteIfRecentSearchWordsAreMore();
        Task<bool> DeleteSingleRecentSearchWordAsync(int recentSearchWordId);
        Task<bool> InsertRecentSearchWordAsync(Recent recent);
        Task<bool> DeleteAllRecentSearchAsync();
        Task<List<Recent>> GetRecentSearchListAsync();
        /// <summary>
        /// Synchronous, for a page deciding which sections to show.
        /// </summary>
        bool HasRecentSearches();


    }
}
