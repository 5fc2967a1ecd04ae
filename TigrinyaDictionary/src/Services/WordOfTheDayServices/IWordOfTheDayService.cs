/*
 * Declares a single asynchronous insert of WordOfTheDay details that returns a bool.
 */
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.WordOfTheDayServices
{
    public interface IWordOfTheDayService
    {
        Task<bool> InsertWordOfTheDayDetailAsync(WordOfTheDay wordOfTheDayDetails);
    }
}
