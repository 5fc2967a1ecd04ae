/*
 * Contract for storing Favourite records: insert one, look one up by target word id, delete one or
 * all, and list them. GetHtmlDecode and HasFavoriteWords are the only synchronous members.
 */
using Dictionary.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.FavoriteServices
{
    public interface IFavoriteWordService
    {
        /// <summary>
        /// Takes the target word's id, while single deletion takes the favourite's own id.
        /// </summary>
        Task<bool> CheckIfWordAlreadyExisteWithinFavoritesAsync(int targetWordId);
        Task<bool> DeleteSingleFavoriteWordAsync(int favoriteWordId);
        Task<bool> InsertFavoriteWordAsync(Favourite favorite);
        Task<bool> DeleteAllFavouritesAsync();
        string GetHtmlDecode(string htmlCode);
        Task<List<Favourite>> GetFavoritesListAsync();
        /// <summary>
        /// Synchronous, for a page deciding which sections to show.
        /// </summary>
        bool HasFavoriteWords();


    }
}
