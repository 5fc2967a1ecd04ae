/*
 * Manages favourite words through App.Database, building raw SQL text for inserts and deletes.
 * Existence and emptiness checks load the whole list and inspect it in memory, and
 * HasFavoriteWords blocks on that async read for synchronous callers.
 */
using Dictionary.Core.Models;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.FavoriteServices
{
    public class FavoriteWordService: IFavoriteWordService
    {
        public async Task<bool> CheckIfWordAlreadyExisteWithinFavoritesAsync(int targetWordId)
        {
            var favWords = await GetFavoritesListAsync();
            // Matches on WordId alone, so the same word saved for another language still counts as
            // present.
            return favWords.Any(c => c.WordId == targetWordId);
        }

        public async Task<bool> DeleteAllFavouritesAsync()
        {
            string query = "DELETE FROM Favourites";
            return await App.Database.DeleteAllFavourites(query);
        }

        public async Task<bool> DeleteSingleFavoriteWordAsync(int favoriteWordId)
        {
            // Removes every row with that WordId, not just one; the id is an int, so it goes into
            // the text unquoted.
            string query = string.Format("DELETE FROM Favourites WHERE WordId = {0}", favoriteWordId);
            return await App.Database.DeleteSingleFavorite(query);
        }

        public async Task<List<Favourite>> GetFavoritesListAsync()
        {
            return await App.Database.GetFavouritesListAsync();
        }

        public bool HasFavoriteWords()
        {
            bool hasFavoriteWords = false;
            // Task.Run keeps the awaited query off the blocked caller's context.
            Task.Run(async () => { hasFavoriteWords = (await GetFavoritesListAsync()).Count > 0; }).Wait();
            return hasFavoriteWords;
        }

        public async Task<bool> InsertFavoriteWordAsync(Favourite favorite)
        {
            // Numbers go in bare and text goes between single quotes; EscapeSql doubles each
            // quote, so it's is written as 'it''s'.
            string query = "INSERT INTO Favourites(WordId, Word, EnglishWordId, SourceLanguage, FavoriteButtonColor, TargetLanguage, TargetLanguageWord) " +
                           $" VALUES({favorite.WordId},'{EscapeSql(favorite.Word)}', {favorite.EnglishWordId}, '{EscapeSql(favorite.SourceLanguage)}', "+
                           "'"+EscapeSql(favorite.FavoriteButtonColor)+"', '"+EscapeSql(favorite.TargetLanguage)+"', '"+EscapeSql(favorite.TargetLanguageWord)+"') ";

            
            return await App.Database.InsertFavorite(query);
        }

        public string GetHtmlDecode(string htmlCode)
        {
            return WebUtility.HtmlDecode(htmlCode);
        }

        private static string EscapeSql(string value)
        {
            // A null value stays null, and interpolating null into the query yields an empty
            // quoted string.
            return value?.Replace("'", "''");
        }
    }
}
