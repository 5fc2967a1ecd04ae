/*
 * Generic asynchronous store contract for items of type T, which are fetched and deleted by string
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        /// <summary>
        /// forceRefresh is false when the caller omits it.
        /// </summary>
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
