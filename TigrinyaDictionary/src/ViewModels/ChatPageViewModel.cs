/*
 * Runs the chat. SendMessageAsync shows the user's question at index 0 of Messages and stores it
 * through IMessageService. It then asks IHttpClientService for an answer, with the picked language
 * added to the question, and either shows the answer or queues it, storing it in both cases. The
 * list's appearing and disappearing commands report whether Messages[0] is on screen; that sets
 * LastMessageVisible and ShowScrollTap. LastMessageVisible is what SendMessageAsync reads to
 * choose between showing and queuing an answer. Both services come from DependencyService, so they
 * must be registered before the view model is built.
 */
using Dictinary.Services.ChatGPTServices;
using Dictionary.Core.Models.ChatGPT;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using TigrinyaDictionary.Services.HttpClientServices;
using Xamarin.Forms;

namespace TigrinyaDictionary.ViewModels
{
    /// <summary>
    /// The chat: a question is shown and stored, the answer is asked for in the picked language,
    /// then shown and stored too. Messages holds the newest at index 0, as the list is drawn
    /// rotated.
    /// </summary>
    public class ChatPageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Stored as User on every answer, both in Messages and through InsertAsync; this is what
        /// tells answers apart from questions, whose User is App.User.
        /// </summary>
        public const string AssistantUser = "Tigrinya AI";

        private bool showScrollTap;
        /// <summary>
        /// Starts true because an empty list has nothing scrolled away, so the first answer is
        /// shown rather than queued.
        /// </summary>
        private bool lastMessageVisible = true;
        private int pendingMessageCount;
        /// <summary>
        /// The language named in every request until the picker sets another.
        /// </summary>
        private string selectedLanguageName = "Tigrinya";
        private string textToSend;

        protected IHttpClientService _iHttpClientService { get; }
        protected IMessageService _iMessageService { get; }

        public ChatPageViewModel()
        {
            // Resolved once here, so every send uses these same two instances.
            _iHttpClientService = DependencyService.Get<IHttpClientService>();
            _iMessageService = DependencyService.Get<IMessageService>();

            // Command runs the async lambda without waiting for it, so a second tap can start
            // another send before the first answer arrives.
            MessageSendCommand = new Command(async () => await SendMessageAsync());
            // This is the same instance as MessageSendCommand, not a second command, so binding
            // either one runs the same send.
            OnSendMessage = MessageSendCommand;
            // Typed as Command<Message>, so the list must hand it Message items; ExtendedListView
            // passes each appearing or disappearing item.
            MessageAppearingCommand = new Command<Message>(OnMessageAppearing);
            MessageDisappearingCommand = new Command<Message>(OnMessageDisappearing);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<Message> Messages { get; } = new ObservableCollection<Message>();

        /// <summary>
        /// Answers that came while the newest message was scrolled out of sight.
        /// </summary>
        public Queue<Message> DelayedMessages { get; } = new Queue<Message>();

        public ICommand OnSendMessage { get; }
        public ICommand MessageSendCommand { get; }
        public ICommand MessageAppearingCommand { get; }
        public ICommand MessageDisappearingCommand { get; }

        public bool ShowScrollTap
        {
            get => showScrollTap;
            set => SetProperty(ref showScrollTap, value);
        }

        public bool LastMessageVisible
        {
            get => lastMessageVisible;
            set => SetProperty(ref lastMessageVisible, value);
        }

        public int PendingMessageCount
        {
            get => pendingMessageCount;
            set
            {
                // PendingMessageCountVisible is computed, so its change is raised by hand after
                // the count is set; for example, going from 0 to 1 flips it to true.
                SetProperty(ref pendingMessageCount, value);
                OnPropertyChanged(nameof(PendingMessageCountVisible));
            }
        }

        public bool PendingMessageCountVisible => PendingMessageCount > 0;

        public string SelectedLanguageName
        {
            get => selectedLanguageName;
            set => SetProperty(ref selectedLanguageName, value);
        }

        public string TextToSend
        {
            get => textToSend;
            set => SetProperty(ref textToSend, value);
        }

        /// <summary>
        /// The send label runs both commands on one tap; the first sends and clears TextToSend, so
        /// the second finds nothing to send.
        /// </summary>
        private async Task SendMessageAsync()
        {
            // Read once into a local because TextToSend is cleared before the first await, while
            // the question is still needed for storing and for the request.
            var question = TextToSend;
            // Null, empty or whitespace-only text sends nothing and stores nothing.
            if (string.IsNullOrWhiteSpace(question))
            {
                return;
            }
            TextToSend = string.Empty;

            // Shown before it is stored or the answer is requested, so the question appears at
            // once.
            Messages.Insert(0, new Message { Text = question, User = App.User });
            await _iMessageService.InsertAsync(question, App.User);

            // Example: the question "hello" with Tigrinya picked is sent as "hello (Please answer
            // in Tigrinya)", while only the bare "hello" was stored above.
            var response = await _iHttpClientService.GetDeepSeekResponse(question + " (Please answer in " + SelectedLanguageName + ")");
            // An empty or null ResponseMessage means the error text becomes the answer, so a
            // failed request still gives a bubble and a stored row.
            var answer = new Message
            {
                Text = string.IsNullOrEmpty(response.ResponseMessage) ? response.ResponseErrorMessage : response.ResponseMessage,
                User = AssistantUser
            };

            // Decided by whether Messages[0] is on screen when the answer arrives, not when the
            // question was sent.
            if (LastMessageVisible)
            {
                Messages.Insert(0, answer);
            }
            else
            {
                // Held out of Messages while the user is scrolled away and counted instead; for
                // example, two answers arriving meanwhile make PendingMessageCount 2.
                DelayedMessages.Enqueue(answer);
                PendingMessageCount++;
            }
            // Stored whether it was shown or queued, so storage holds every answer.
            await _iMessageService.InsertAsync(answer.Text, AssistantUser);
        }

        private void OnMessageAppearing(Message message)
        {
            // The Count check keeps Messages[0] from throwing on an empty list. The comparison is
            // by reference, so only the very object at index 0 counts.
            if (Messages.Count > 0 && message == Messages[0])
            {
                LastMessageVisible = true;
                // The scroll tap stays only while answers wait in the queue.
                ShowScrollTap = DelayedMessages.Count > 0;
            }
        }

        private void OnMessageDisappearing(Message message)
        {
            if (Messages.Count > 0 && message == Messages[0])
            {
                // Once the newest message leaves the screen, later answers are queued and the
                // scroll tap shows.
                LastMessageVisible = false;
                ShowScrollTap = true;
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged; propertyName
        /// defaults to the calling property's name.
        /// </summary>
        private void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
