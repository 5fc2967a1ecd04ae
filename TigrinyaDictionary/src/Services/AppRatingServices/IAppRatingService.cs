/*
 * Declares two asynchronous ways to request an app rating: on the store or in-app.
 */
using System.Threading.Tasks;

namespace TigrinyaDictionary.Services.AppRatingServices
{
    public interface IAppRatingService
    {
        Task RateAppOnStore();
        Task RateAppInApp();


    }
}
