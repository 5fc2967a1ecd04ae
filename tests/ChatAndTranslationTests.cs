/*
 * Drives the chat and translation pages and the HTTP client service through the TestApp helpers,
 * asserting on view-model state, named page fields and lines in TestApp.Printed. Tests that need
 * failing replies replace HttpClientService._client with an HttpClient built on StatusHandler,
 * which answers chosen requests with a fixed status and passes the rest to WebApis.WebApiHandler.
 * Each of those tests saves the original client first and puts it back in a finally block, because
 * the service comes from DependencyService and the same instance is used by the other tests. The
 * chat tests clear the message store before they count or order messages.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Dictinary.Services.ChatGPTServices;
using TigrinyaDictionary;
using TigrinyaDictionary.Services.HttpClientServices;
using TigrinyaDictionary.ViewModels;
using TigrinyaDictionary.Views;
using TigrinyaDictionary.Views.Partials;
using Xamarin.Forms;
using Xunit;

namespace Tests
{
    public class ChatAndTranslationTests
    {
        public ChatAndTranslationTests()
        {
            // The value of TestApp.Phone is discarded; it is read only so that its getter runs
            // before each test body.
            _ = TestApp.Phone;
        }

        /// <summary>
        /// Answers every request with one status, or with the web-API stand-in's reply for hosts
        /// it is not given.
        /// </summary>
        private class StatusHandler : DelegatingHandler
        {
            /// <summary>
            /// Maps a request URI to the status to return; a null result lets the request go on to
            /// the inner handler.
            /// </summary>
            private readonly Func<Uri, HttpStatusCode?> status;

            public StatusHandler(Func<Uri, HttpStatusCode?> status) : base(new WebApis.WebApiHandler())
            {
                this.status = status;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var code = status(request.RequestUri);
                // A faked reply carries an empty JSON object as its body, so code that parses the
                // content still gets valid JSON and only the status code decides the outcome.
                return code == null ? base.SendAsync(request, cancellationToken) : Task.FromResult(new HttpResponseMessage(code.Value) { Content = new StringContent("{}") });
            }
        }

        /// <summary>
        /// Casts to the concrete class so the tests can read and replace _client; an
        /// InvalidCastException follows if some other IHttpClientService is registered.
        /// </summary>
        private static HttpClientService Service => (HttpClientService)DependencyService.Get<IHttpClientService>();

        [Fact]
        public async Task ChatAnswersEachQuestionAndKeepsBoth()
        {
            // Clearing first means the later comparison with the store sees only the two questions
            // sent here.
            await DependencyService.Get<IMessageService>().DeleteAllMessagesAsync();
            var page = await TestApp.Appear(new ChatPage());
            var chat = (ChatPageViewModel)page.BindingContext;
            var input = TestApp.Field<ChatInputBarView>(page, "chatInput");
            Assert.Equal("Tigrinya", chat.SelectedLanguageName);

            foreach (var question in new[] { "What is ሰላም?", "And ማይ?" })
            {
                chat.TextToSend = question;
                input.ChatTextInput_Completed(null, EventArgs.Empty);
                // Messages is newest first, so this waits until the reply to the current question
                // has arrived before the next question is sent.
                await TestApp.Until(() => chat.Messages.Count > 0 && chat.Messages[0].User == ChatPageViewModel.AssistantUser);
            }
            // Newest first: the reply to the second question, the second question, then the first
            // pair; each reply repeats the question with the selected language name appended.
            Assert.Equal(new[] { "You asked: And ማይ? (Please answer in Tigrinya)", "And ማይ?", "You asked: What is ሰላም? (Please answer in Tigrinya)", "What is ሰላም?" },
                chat.Messages.Select(m => m.Text));
            Assert.Equal(App.User, chat.Messages[1].User);
            // The box is emptied after each send.
            Assert.Equal(string.Empty, chat.TextToSend);

            var stored = await DependencyService.Get<IMessageService>().GetMessagesListAsync();
            // The store returns messages oldest first, which is the view-model list reversed.
            Assert.Equal(chat.Messages.Reverse().Select(m => m.Text), stored.Select(m => m.Text));

            var history = await TestApp.Appear(new ChatPage());
            // A fresh page gets its list from the history button handler, and that list must equal
            // the live chat's.
            await TestApp.Raise(history, "ShowChatHistory_Clicked");
            Assert.Equal(chat.Messages.Select(m => m.Text), ((ChatPageViewModel)history.BindingContext).Messages.Select(m => m.Text));
        }

        [Fact]
        public async Task ChatHistoryShowsTheLastTenMessages()
        {
            var messages = DependencyService.Get<IMessageService>();
            await messages.DeleteAllMessagesAsync();
            // Twelve inserts go two past the ten-message window.
            for (var i = 1; i <= 12; i++)
            {
                await messages.InsertAsync("message " + i, App.User);
            }
            var page = await TestApp.Appear(new ChatPage());
            await TestApp.Raise(page, "ShowChatHistory_Clicked");
            // Range(3, 10) yields 3 to 12, reversed to 12 down to 3 for newest-first order;
            // messages 1 and 2 fall outside the window.
            Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => "message " + i), ((ChatPageViewModel)page.BindingContext).Messages.Select(m => m.Text));
        }

        [Fact]
        public async Task ChatResponsesCarryTheCauseOfEachFailure()
        {
            var client = Service._client;
            try
            {
                // Each status is paired with the prefix its error message must start with;
                // NotFound has an empty prefix, which StartsWith accepts for any message, so for
                // it only the empty ResponseMessage is really checked.
                var expected = new (HttpStatusCode Status, string Cause)[]
                {
                    (HttpStatusCode.BadRequest, "Cause: Invalid request body format."), (HttpStatusCode.Unauthorized, "Cause: Authentication fails"),
                    (HttpStatusCode.PaymentRequired, "Cause: You have run out of balance."), (HttpStatusCode.InternalServerError, "Cause: Our server encounters an issue."),
                    (HttpStatusCode.ServiceUnavailable, "Cause: The server is overloaded"), (HttpStatusCode.NotFound, string.Empty)
                };
                foreach (var (status, cause) in expected)
                {
                    // The lambda ignores the URI, so every request on this client gets the current
                    // status.
                    Service._client = new HttpClient(new StatusHandler(uri => status));
                    var response = await Service.GetDeepSeekResponse("hello");
                    Assert.StartsWith(cause, response.ResponseErrorMessage);
                    Assert.Equal(string.Empty, response.ResponseMessage);
                }

                Service._client = client;
                // With the real client back, an empty question is rejected with the bad-request
                // cause.
                Assert.StartsWith("Cause: Invalid request body format.", (await Service.GetDeepSeekResponse(string.Empty)).ResponseErrorMessage);

                // Quotes and line breaks in a question reach the API as they are.
                const string question = "say \"ሰላም\" twice\nplease";
                Assert.Equal("You asked: " + question, (await Service.GetDeepSeekResponse(question)).ResponseMessage);
                Assert.Equal("You asked: " + question, (await Service.Create(question)).ResponseMessage);
            }
            finally
            {
                // Runs even when an assertion fails, so other tests never inherit a failing
                // client.
                Service._client = client;
            }
        }

        [Fact]
        public async Task TranslatesBetweenThePickedLanguages()
        {
            var page = await TestApp.Appear(new TranslationPage());
            // The pickers start as English to Tigrinya.
            Assert.Equal(("English", "Tigrinya"), ((string)TestApp.Field<Picker>(page, "SourceLanguage").SelectedItem, (string)TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem));
            await Translate(page, "hello");
            // The result is the input prefixed with the target language code in brackets.
            Assert.Equal("[ti] hello", TestApp.Field<Label>(page, "DestinationLanguageText").Text);
            // No speech button is shown for a Tigrinya result.
            Assert.False(TestApp.Field<View>(page, "TextToSpeechButtonDestination").IsVisible);

            await TestApp.Raise(page, "SwitchLanguages_Clicked");
            // After the swap the source is Tigrinya; French is then picked so that only the output
            // side has speech.
            TestApp.Field<Picker>(page, "DestinationLanguage").SelectedItem = "French";
            await Translate(page, "ሰላም");
            Assert.Equal("[fr] ሰላም", TestApp.Field<Label>(page, "DestinationLanguageText").Text);
            Assert.False(TestApp.Field<View>(page, "TextToSpeechButton").IsVisible);
            Assert.True(TestApp.Field<View>(page, "TextToSpeechButtonDestination").IsVisible);

            // Only output printed after this point is searched, so a line left by an earlier test
            // cannot end the wait.
            var start = TestApp.Printed.Length;
            TestApp.Field<Button>(page, "TextToSpeechButtonDestination").SendClicked();
            await TestApp.Until(() => TestApp.Printed.Substring(start).Contains("[speech] says \"[fr] ሰላም\" in French"));
        }

        /// <summary>
        /// Types the text into the source editor and awaits the translate handler through
        /// TestApp.Raise.
        /// </summary>
        private static async Task Translate(Page page, string text)
        {
            TestApp.Field<Editor>(page, "SourceLanguageText").Text = text;
            await TestApp.Raise(page, "TranslateButton_Clicked");
        }

        [Fact]
        public async Task FallsBackToGoogleThenShowsTheError()
        {
            var client = Service._client;
            var page = await TestApp.Appear(new TranslationPage());
            try
            {
                // Only hosts starting with "deep" fail with 500 and the rest pass through, so the
                // fallback path answers and the normal result still appears.
                Service._client = new HttpClient(new StatusHandler(uri => uri.Host.StartsWith("deep") ? HttpStatusCode.InternalServerError : (HttpStatusCode?)null));
                await Translate(page, "hello");
                Assert.Equal("[ti] hello", TestApp.Field<Label>(page, "DestinationLanguageText").Text);

                // Now the primary host fails with 401 and the fallback with 400; the label carries
                // the primary's cause.
                Service._client = new HttpClient(new StatusHandler(uri => uri.Host.StartsWith("deep") ? HttpStatusCode.Unauthorized : HttpStatusCode.BadRequest));
                await Translate(page, "hello");
                Assert.StartsWith("An error with th Deep translate Api: Cause: Authentication fails", TestApp.Field<Label>(page, "DestinationLanguageText").Text);

                Service._client = client;
                // With the real client, empty text draws the bad-request cause from the primary
                // API.
                await Translate(page, string.Empty);
                Assert.StartsWith("An error with th Deep translate Api: Cause: Invalid request body format.", TestApp.Field<Label>(page, "DestinationLanguageText").Text);
            }
            finally
            {
                Service._client = client;
            }
        }
    }
}
