// Stand-in for the web APIs the app calls (chat completion, Deep Translate and Google's
// translation), which can't be reached from here. It answers each request in that API's JSON
// shape with a reply computed from the request: a chat answer built from the question, a
// translation marked with the target code ("[ti] hello"); an empty text gets 400 Bad Request.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WebApis
{
    public class WebApiHandler : HttpMessageHandler
    {
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var body = request.Content == null ? string.Empty : await request.Content.ReadAsStringAsync();
            try
            {
                switch (request.RequestUri.Host)
                {
                    case "api.deepseek.com":
                    case "api.openai.com":
                        return ChatCompletion(JObject.Parse(body));
                    case "deep-translate1.p.rapidapi.com":
                        var deep = JObject.Parse(body);
                        return Translation((string)deep["q"], (string)deep["target"], text => new JObject(new JProperty("translatedText", new JArray(text))));
                    case "translation.googleapis.com":
                        var form = body.Split('&').Select(pair => pair.Split('=')).ToDictionary(pair => pair[0], pair => WebUtility.UrlDecode(pair[1]));
                        return Translation(form["q"], form["target"], text => new JArray(new JObject(new JProperty("translatedText", text))));
                    default:
                        return new HttpResponseMessage(HttpStatusCode.NotFound);
                }
            }
            catch (JsonException)
            {
                return Error("The request body is not valid JSON.");
            }
        }

        private static HttpResponseMessage ChatCompletion(JObject request)
        {
            var question = (string)request["messages"]?.Last?["content"];
            if (string.IsNullOrWhiteSpace(question))
            {
                return Error("The message has no content.");
            }
            var answer = "You asked: " + question;
            return Json(new JObject(
                new JProperty("model", request["model"]),
                new JProperty("choices", new JArray(new JObject(
                    new JProperty("index", 0),
                    new JProperty("message", new JObject(new JProperty("role", "assistant"), new JProperty("content", answer))))))));
        }

        /// <summary>
        /// Both translation APIs answer {"data":{"translations": ...}}; only the shape of
        /// "translations" differs.
        /// </summary>
        private static HttpResponseMessage Translation(string text, string target, Func<string, JToken> translations)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return Error("There is no text to translate.");
            }
            return Json(new JObject(new JProperty("data", new JObject(new JProperty("translations", translations($"[{target}] {text}"))))));
        }

        private static HttpResponseMessage Error(string message)
        {
            var response = Json(new JObject(new JProperty("error", new JObject(new JProperty("message", message)))));
            response.StatusCode = HttpStatusCode.BadRequest;
            return response;
        }

        private static HttpResponseMessage Json(JObject content)
        {
            return new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(content.ToString(), Encoding.UTF8, "application/json")
            };
        }
    }
}
