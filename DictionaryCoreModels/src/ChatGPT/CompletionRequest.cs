/*
 * Shapes a chat completion request and its messages for System.Text.Json, whose attributes fix
 * each JSON key in lower case. For example, Model is written as "model" and Content as "content".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Dictionary.Core.Models.ChatGPT
{
    public class CompletionRequest
    {
        [JsonPropertyName("model")]
        public string Model { get; set; }
        [JsonPropertyName("messages")]
        public List<ChatMessage> Messages { get; set; }
    }

    public class ChatMessage
    {
        [JsonPropertyName("role")]
        public string Role { get; set; }
        [JsonPropertyName("content")]
        public string Content { get; set; }
    }

   
}
