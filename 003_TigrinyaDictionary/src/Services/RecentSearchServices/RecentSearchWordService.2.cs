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
            return recentlist.OrderByDescending(c => c.Id).ToList();
        }
    }
}
