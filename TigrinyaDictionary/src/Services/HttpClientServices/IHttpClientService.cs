/*
 * Contract for remote translation and chat calls; each translation call takes the source and
 * target languages plus the search word.
 */
using System.Threading.Tasks;
using Dictionary.Core.Models;
using Dictionary.Core.Models.Response;
using TigrinyaDictionary.Models;


namespace TigrinyaDictionary.Services.HttpClientServices
{
    public interface IHttpClientService
    {
        /// <summary>
        /// Unlike the other translation calls, this returns a raw string rather than an
        /// ApiResponse.
        /// </summary>
        Task<string> GetWordTranslationFromMicrosoft(string source, string target, string searchWord);

        Task<ApiResponse> GetWordTranslationFromGoogle(string source, string target, string searchWord);

        Task<ApiResponse> GetWordTranslationFromDeepTranslate(string source, string target, string searchWord);

        /// <summary>
        /// The only synchronous member.
        /// </summary>
        ApiResponse CreateChatCompletion(string messageContent);

        Task<ApiResponse> GetChat(string messageContent);

        Task<ApiResponse> GetDeepSeekResponse(string messageContent);


    }
}
