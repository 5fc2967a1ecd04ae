/*
 * Sends user text to remote chat-completion and translation web services over HTTP and turns each
 * JSON reply into a plain string. Each public request method builds a POST by hand and sends it
 * through either the shared HttpClient in _client or a fresh RestSharp RestClient. A successful
 * body is parsed with Newtonsoft.Json into an untyped object, which SaveChatCompletion or
 * SaveWordTranslation then searches for the text in that service's JSON layout. Most methods
 * report failures as text on the returned ApiResponse, but GetWordTranslationFromMicrosoft and the
 * two extraction helpers throw. GetErrorMessage and GetErrorMessageFromRestResponse turn the same
 * five HTTP status codes into explanatory text.
 */
using Dictionary.Core.Models.Response;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using TigrinyaDictionary.Models;

namespace TigrinyaDictionary.Services.HttpClientServices
{
    public class HttpClientService : IHttpClientService
    {
        /// <summary>
        /// Built once in the constructor and reused by Create, GetDeepSeekResponse and the three
        /// translation methods, so concurrent calls share one connection pool. GetChat and
        /// CreateChatCompletion build their own RestClient and never touch it.
        /// </summary>
        public HttpClient _client;

        public HttpClientService()
        {
            _client = new HttpClient();
        }

        /// <summary>
        /// Sends the request synchronously with RestSharp's Execute, so the awaitable signature
        /// gives no asynchrony. Only status 200 counts as success, and any other status fills
        /// ResponseErrorMessage. A thrown exception fills ResponseException instead, so callers
        /// have to check both fields.
        /// </summary>
        public async Task<ApiResponse> GetChat(string messageContent)
        {
            ApiResponse apiResponse = new ApiResponse();

            object dataObject = null;

            try
            {
                var client = new RestClient("https://openai80.p.rapidapi.com/chat/completions");
                var request = new RestRequest("https://openai80.p.rapidapi.com/chat/completions", Method.Post);

                request.AddHeader("X-RapidAPI-Key", "YOUR_RAPIDAPI_KEY");
                request.AddHeader("X-RapidAPI-Host", "openai80.p.rapidapi.com");
                // JsonConvert.ToString wraps the message in quotes and escapes it, so user text
                // such as he said "hi" becomes "he said \"hi\"" and cannot break the hand-built
                // JSON. max_tokens 50 caps the length of the reply.
                request.AddParameter("application/json", "{\n    \"model\": \"gpt-3.5-turbo\",\n" + " \"max_tokens\": 50,\n    \"messages\": [{\"role\": \"user\", \"content\": " + JsonConvert.ToString(messageContent) + "}]\n  }", ParameterType.RequestBody);

                RestResponse response = client.Execute(request);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // The non-generic DeserializeObject returns a JToken, here a JObject for an
                    // object body, and SaveChatCompletion indexes into it with dynamic member
                    // access.
                    dataObject = JsonConvert.DeserializeObject(response.Content);
                }
                else
                {
                    apiResponse.ResponseErrorMessage = $"calling the API has response with message Forbidden. {response.ErrorException} {response.ErrorMessage}";
                }
            }
            catch (Exception ex)
            {
                apiResponse.ResponseException = "An exception has throwing" + ex.Message;
            }

            // Runs after failures too. With dataObject still null, SaveChatCompletion returns an
            // empty string, so ResponseMessage is "" rather than unset.
            apiResponse.ResponseMessage = SaveChatCompletion(dataObject);

            return apiResponse;
        }

        /// <summary>
        /// Sends the same request as GetChat straight to the chat endpoint through the shared
        /// HttpClient and awaits it. Only a 403 sets an error field. Any other unsuccessful status
        /// leaves both error fields untouched and ResponseMessage empty.
        /// </summary>
        public async Task<ApiResponse> Create(string messageContent)
        {
            string response = string.Empty;

            ApiResponse apiResponse = new ApiResponse();
            object dataObject = null;

            try
            {
                // The using declarations dispose the request and response when the try block ends,
                // which is after the body has been read.
                using var request = new HttpRequestMessage(HttpMethod.Post, "https://api.openai.com/v1/chat/completions");

                request.Headers.TryAddWithoutValidation("Authorization", "Bearer " +
                "YOUR_OPENAI_API_KEY");

                request.Content = new StringContent("{\n    \"model\": \"gpt-3.5-turbo\",\n" +
                " \"max_tokens\": 50,\n    \"messages\": [{\"role\": \"user\", \"content\": " + JsonConvert.ToString(messageContent) +
                "}]\n  }");

                // Replaces the text/plain content type that StringContent sets by default, so the
                // server reads the body as JSON.
                request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                using var client_response = await _client.SendAsync(request);

                if (client_response.IsSuccessStatusCode)
                {
                    client_response.EnsureSuccessStatusCode();

                    response = await client_response.Content.ReadAsStringAsync();
                    dataObject = JsonConvert.DeserializeObject(response);
                }
                else
                {
                    if (client_response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                    {
                        apiResponse.ResponseException = "Forbidden status code response while trying to connect with open ai api ";
                    }
                }

            }
            catch (Exception ex)
            {
                apiResponse.ResponseException = "An exception has throwing" + ex.Message;
            }

            apiResponse.ResponseMessage = SaveChatCompletion(dataObject);

            return apiResponse;
        }

        /// <summary>
        /// Unlike the other chat methods, this one sets no max_tokens and sends temperature 1.3.
        /// Both unsuccessful statuses and exceptions are reported in ResponseErrorMessage.
        /// </summary>
        public async Task<ApiResponse> GetDeepSeekResponse(string messageContent)
        {
            string response = string.Empty;

            string apiKey = "YOUR_DEEPSEEK_API_KEY";

            string errorResponse = "";
            object dataObject = null;
            ApiResponse apiResponse = new ApiResponse();

            try
            {
                using var request = new HttpRequestMessage(HttpMethod.Post, "https://api.deepseek.com/chat/completions");
                request.Headers.TryAddWithoutValidation("Authorization", "Bearer " +
                apiKey);

                request.Content = new StringContent("{\n    \"model\": \"deepseek-chat\",\n" +
                                                    "    \"temperature\": 1.3, \n" +
                                                    "    \"messages\": [{\"role\": \"user\", \"content\": " + JsonConvert.ToString(messageContent) + "}]\n" +
                                                    "  }");

                request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                using var client_response = await _client.SendAsync(request);

                if (client_response.IsSuccessStatusCode)
                {
                    client_response.EnsureSuccessStatusCode();

                    response = await client_response.Content.ReadAsStringAsync();
                    dataObject = JsonConvert.DeserializeObject(response);
                }
                else
                {
                    // An unsuccessful status outside the five that GetErrorMessage maps returns
                    // the "" passed in, so ResponseErrorMessage is set to an empty string.
                    errorResponse = GetErrorMessage(errorResponse, client_response);
                    apiResponse.ResponseErrorMessage = errorResponse;
                }
            }
            catch (Exception ex)
            {
                apiResponse.ResponseErrorMessage = "An exception has throwing" + ex.Message;
            }

            string responseMessage = SaveChatCompletion(dataObject);
            // Strips double-quote characters only from the ends of the reply, so "\"Selam\""
            // becomes Selam while quotes inside the text stay.
            apiResponse.ResponseMessage = responseMessage.Trim(new char[] { '"', '"' });

            return apiResponse;
        }

        /// <summary>
        /// Synchronous RestSharp version of the chat call with no token cap. Success is judged by
        /// RestSharp's IsSuccessful rather than a single status code.
        /// </summary>
        public ApiResponse CreateChatCompletion(string messageContent)
        {
            string errorResponse = "";
            ApiResponse apiResponse = new ApiResponse();
            object dataObject = null;

            try
            {
                var client = new RestClient("https://api.openai.com/v1/chat/completions");

                var request = new RestRequest("https://api.openai.com/v1/chat/completions", Method.Post);

                request.AddHeader("Authorization", "Bearer YOUR_OPENAI_API_KEY");

                request.AddParameter("application/json", "{\n    \"model\": \"gpt-3.5-turbo\",\n    \"messages\": [{\"role\": \"user\", \"content\": " + JsonConvert.ToString(messageContent) + "}]\n  }", ParameterType.RequestBody);

                RestResponse response = client.Execute(request);

                if (response.IsSuccessful)
                {
                    dataObject = JsonConvert.DeserializeObject(response.Content);
                }
                else
                {
                    // Unmapped statuses come back as the empty string passed in, so the error
                    // message can be blank even though the call failed.
                    errorResponse = GetErrorMessageFromRestResponse(errorResponse, response);
                    apiResponse.ResponseErrorMessage = errorResponse;
                }
            }
            catch (Exception ex)
            {
                apiResponse.ResponseException = "An exception has throwing" + ex.Message;
            }

            // Every double quote becomes a space, every single quote is doubled, and each '\n'
            // becomes a space; '\r' is left alone. Example: it's "ok"\nyes becomes it''s  ok  yes.
            var result = SaveChatCompletion(dataObject).Replace('"', ' ').Replace("'", "''");
            apiResponse.ResponseMessage = result.Replace('\n', ' ');
            return apiResponse;
        }

        /// <summary>
        /// Posts the word, the language codes and the key as form fields to the Google translation
        /// endpoint. Only a 403 is reported by name. Any other unsuccessful status leaves
        /// ResponseErrorMessage unchanged and ResponseMessage empty.
        /// </summary>
        public async Task<ApiResponse> GetWordTranslationFromGoogle(string source, string target, string searchWord)
        {
            ApiResponse apiResponse = new ApiResponse();

            object dataObject = null;

            string yourApiKey = "YOUR_GOOGLE_API_KEY";

            try
            {
                // FormUrlEncodedContent percent-encodes each value, so a search word containing
                // spaces or '&' reaches the server whole.
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://translation.googleapis.com/language/translate/v2"),
                    Content = new FormUrlEncodedContent(new Dictionary<string, string>
                    {
                        { "q", searchWord },
                        { "target", target },
                        { "source", source },
                        {"key", yourApiKey}
                    })
                };

                using var response = await _client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    response.EnsureSuccessStatusCode();

                    var body = await response.Content.ReadAsStringAsync();

                    dataObject = JsonConvert.DeserializeObject(body);

                }

                if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                {
                    apiResponse.ResponseErrorMessage = "An error has occured with status code Forbidden";
                }
            }
            catch (Exception ex)
            {
                // The += appends the exception text to whatever message is already there instead
                // of replacing it.
                apiResponse.ResponseErrorMessage += $"An error has occured: {ex.Message}";
            }

            // Called outside the try block, so an exception from SaveWordTranslation leaves this
            // method uncaught instead of being recorded on apiResponse.
            apiResponse.ResponseMessage = SaveWordTranslation(dataObject, isMicrosoft: false, isGoogle: true, isDeep: false);
            return apiResponse;
        }

        /// <summary>
        /// Returns the translated string itself rather than an ApiResponse. Language codes travel
        /// in the query string, escaped with Uri.EscapeDataString, and the word is sent as a
        /// one-element JSON array of objects with a Text field.
        /// </summary>
        public async Task<string> GetWordTranslationFromMicrosoft(string source, string target, string searchWord)
        {
            object dataObject = null;

            try
            {
                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://microsoft-translator-text.p.rapidapi.com/translate?to=" + Uri.EscapeDataString(target) + "&api-version=3.0&from=" + Uri.EscapeDataString(source) + "&profanityAction=NoAction&textType=plain"),
                    Headers =
                {
                    { "x-rapidapi-key", "YOUR_RAPIDAPI_KEY" },
                    { "x-rapidapi-host", "microsoft-translator-text.p.rapidapi.com" },
                },
                    Content = new StringContent("[\r{\r\"Text\": " + JsonConvert.ToString(searchWord) + "\r}\r]")
                    {
                        Headers =
                    {
                        ContentType = new MediaTypeHeaderValue("application/json")
                    }
                    }
                };

                using (var response = await _client.SendAsync(request))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        response.EnsureSuccessStatusCode();
                        var body = response.Content.ReadAsStringAsync().Result;
                        dataObject = JsonConvert.DeserializeObject(body);
                    }
                    if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                    {
                        // Thrown inside the try, so it lands in the catch below, which passes it on.
                        throw new Exception("An error has occured");
                    }
                }
            }
            catch (Exception ex)
            {
                // Only an SSL handshake failure gets a message of its own. Every other exception
                // is passed on, so a failure is not taken for an empty translation.
                if (ex.Message.Contains("SSL handshake aborted"))
                {
                    return "No internet Connection";
                }
                throw new Exception(ex.Message + " an error while getting the translation from Microsoft.");
            }

            // When the status was unsuccessful but not 403, dataObject is still null and the
            // caller gets an empty string, not an error.
            return SaveWordTranslation(dataObject, isMicrosoft: true, isGoogle: false, isDeep: false);
        }

        /// <summary>
        /// Sends the word and both language codes as a JSON object, escaping each value with
        /// JsonConvert.ToString. An unsuccessful status is turned into text by GetErrorMessage, and
        /// an exception is appended to that text.
        /// </summary>
        public async Task<ApiResponse> GetWordTranslationFromDeepTranslate(string source, string target, string searchWord)
        {
            ApiResponse apiResponse = new ApiResponse();
            string errorMessageResponse = string.Empty;
            object dataObject = null;

            try
            {

                var request = new HttpRequestMessage
                {
                    Method = HttpMethod.Post,
                    RequestUri = new Uri("https://deep-translate1.p.rapidapi.com/language/translate/v2"),
                    Headers =
                {
                    { "x-rapidapi-key", "YOUR_RAPIDAPI_KEY" },
                    { "x-rapidapi-host", "deep-translate1.p.rapidapi.com" }
                },
                    Content = new StringContent("{\"q\":" + JsonConvert.ToString(searchWord) + ",\"source\":" + JsonConvert.ToString(source) + ",\"target\":" + JsonConvert.ToString(target) + "}")
                    {
                        Headers =
                    {
                        ContentType = new MediaTypeHeaderValue("application/json")
                    }
                    }
                };

                using var response = await _client.SendAsync(request);
                if (response.IsSuccessStatusCode)
                {
                    response.EnsureSuccessStatusCode();

                    var body = await response.Content.ReadAsStringAsync();
                    dataObject = JsonConvert.DeserializeObject(body);
                }
                else
                {
                    errorMessageResponse = GetErrorMessage(errorMessageResponse, response);
                    apiResponse.ResponseErrorMessage = errorMessageResponse;
                }
            }
            catch (Exception ex)
            {
                apiResponse.ResponseErrorMessage += $"An error has occured: {ex.Message}";
            }

            // As in the Google method, this call sits outside the try block, so extraction
            // exceptions reach the caller.
            apiResponse.ResponseMessage = SaveWordTranslation(dataObject, isMicrosoft: false, isGoogle: false, isDeep: true);
            return apiResponse;
        }

        /// <summary>
        /// Chooses a JSON layout by testing the flags in a fixed order, Microsoft, then Google,
        /// then Deep, so the first true flag wins and the rest are ignored. With all three false it
        /// reads responseData.translatedText and keeps it only if it is non-empty. A null response
        /// returns "".
        /// </summary>
        public string SaveWordTranslation(dynamic response, bool isMicrosoft, bool isGoogle, bool isDeep)
        {
            string result = string.Empty;

            try
            {
                if (response != null)
                {
                    if (isMicrosoft)
                    {
                        // Expects an array of results, each holding a translations array, for
                        // example [{"translations":[{"text":"..."}]}], and takes the first text of
                        // the first result.
                        result = response[0]?["translations"][0]?["text"];
                    }
                    else if (isGoogle)
                    {
                        result = response?["data"]?["translations"][0]?["translatedText"];
                    }
                    else if (isDeep)
                    {
                        // Here translations is an object whose translatedText is an array, so the
                        // index is applied last. For
                        // {"data":{"translations":{"translatedText":["selam"]}}} the result is
                        // selam.
                        result = response?["data"]?["translations"]?["translatedText"][0];
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty((string)response["responseData"]["translatedText"]))
                        {
                            result = (string)response["responseData"]["translatedText"];
                        }
                    }
                }
                else
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                // A missing intermediate key without a ?. guard, or an unexpected shape, throws
                // here. It is rethrown as a plain Exception carrying only the original message.
                throw new Exception($"An error while getting the translated text: {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// Expects {"choices":[{"message":{"content":"..."}}]} and returns the content of the first
        /// choice only. It returns "" only when response itself is null. If the content key is
        /// missing, the null-conditional chain yields null, and that null is returned.
        /// </summary>
        public string SaveChatCompletion(dynamic response)
        {
            string result = string.Empty;

            try
            {
                if (response != null)
                {
                    string message = response?["choices"][0]?["message"]?["content"];

                    result = message;
                }
            }
            catch (Exception ex)
            {
                // Extraction errors are rethrown as a plain Exception. Every caller invokes this
                // method outside its own try block, so the exception reaches their callers.
                throw new Exception($"An error while getting the text: {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// Maps 400, 401, 402, 500 and 503 to fixed cause-and-solution text. Any other status
        /// returns the errorResponse argument unchanged, so the result depends on what the caller
        /// passed in.
        /// </summary>
        private static string GetErrorMessage(string errorResponse, HttpResponseMessage response)
        {
            // 400
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                errorResponse = "Cause: Invalid request body format.\r\nSolution: Please modify your request body according to the hints in the error message. For more API format details,";
            }

            // 401 
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                errorResponse = "Cause: Authentication fails due to the wrong API key.\r\nSolution: Please check your API key. If you don't have one,";
            }

            // 402
            else if (response.StatusCode == HttpStatusCode.PaymentRequired)
            {
                errorResponse = "Cause: You have run out of balance.\r\nSolution: Please check your account's balance, and go to";
            }
            // 500
            else if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                errorResponse = "Cause: Our server encounters an issue.\r\nSolution: Please retry your request after a brief wait and";
            }

            // 503
            else if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
            {
                errorResponse = "Cause: The server is overloaded due to high traffic.\r\nSolution: Please retry your request after a brief wait.";
            }

            return errorResponse;
        }

        /// <summary>
        /// Same mapping as GetErrorMessage, but for a RestSharp RestResponse, whose StatusCode is
        /// also an HttpStatusCode. Keep the two in step when either one changes.
        /// </summary>
        private static string GetErrorMessageFromRestResponse(string errorResponse, RestResponse response)
        {
            // 400
            if (response.StatusCode == HttpStatusCode.BadRequest)
            {
                errorResponse = "Cause: Invalid request body format.\r\nSolution: Please modify your request body according to the hints in the error message. For more API format details,";
            }

            // 401 
            else if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                errorResponse = "Cause: Authentication fails due to the wrong API key.\r\nSolution: Please check your API key. If you don't have one,";
            }

            // 402
            else if (response.StatusCode == HttpStatusCode.PaymentRequired)
            {
                errorResponse = "Cause: You have run out of balance.\r\nSolution: Please check your account's balance, and go to";
            }
            // 500
            else if (response.StatusCode == HttpStatusCode.InternalServerError)
            {
                errorResponse = "Cause: Our server encounters an issue.\r\nSolution: Please retry your request after a brief wait and";
            }

            // 503
            else if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
            {
                errorResponse = "Cause: The server is overloaded due to high traffic.\r\nSolution: Please retry your request after a brief wait.";
            }

            return errorResponse;
        }
        
    }
}
