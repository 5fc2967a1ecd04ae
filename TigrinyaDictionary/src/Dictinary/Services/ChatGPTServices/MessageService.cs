/*
 * Stores and reads chat messages in the Messages table through the shared App.Database context,
 * building raw SQL text for deletes and inserts and escaping the inserted values.
 */
using Dictionary.Core.Models.ChatGPT;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dictinary.Services.ChatGPTServices
{
    public class MessageService : IMessageService
    {
        public async Task<bool> DeleteAllMessagesAsync()
        {
            string query = "DELETE FROM Messages";
            return await TigrinyaDictionary.App.Database.DeleteAllMessages(query);
        }

        public async Task<List<Message>> GetMessagesListAsync()
        {
            return await TigrinyaDictionary.App.Database.GetMessagesListAsync();
        }

        public async Task<bool> InsertAsync(string message, string user)
        {
            // Both values sit inside quoted literals, so each one passes through EscapeSqlText
            // first.
            string query = "INSERT INTO Messages(Text, User) VALUES( '" + EscapeSqlText(message) + "', '" + EscapeSqlText(user) + "')";
            return await TigrinyaDictionary.App.Database.InsertMessage(query);
        }

        /// <summary>
        /// Doubles every single quote and turns null into an empty string, so it's becomes it''s.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
