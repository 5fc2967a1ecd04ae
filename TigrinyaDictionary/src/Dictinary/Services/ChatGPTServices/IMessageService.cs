using Dictionary.Core.Models.ChatGPT;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dictinary.Services.ChatGPTServices
{
    /// <summary>
    /// Stores the chat's questions and answers in the Messages table.
    /// </summary>
    public interface IMessageService
    {
        Task<bool> InsertAsync(string message, string user);
        Task<List<Message>> GetMessagesListAsync();
        Task<bool> DeleteAllMessagesAsync();
    }
}
