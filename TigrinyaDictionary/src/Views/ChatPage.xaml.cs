/*
 * Code-behind for the chat screen. The constructor sets a new ChatPageViewModel as binding context
 * and resolves the message service. Each time the page appears, it sets the toolbar,
 * history-button and language-label text from the saved default-language preference. Tap handlers
 * move queued messages into the visible list and scroll to its first item, and the history button
 * copies up to ten stored messages into the view model's list.
 */
using Dictionary.Core.Models.ChatGPT;
using Dictinary.Services.ChatGPTServices;
using System.Linq;
using TigrinyaDictionary.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatPage : ContentPage
    {
        protected IMessageService _iMessageService { get; }
        public ChatPage()
        {
            InitializeComponent();
            BindingContext = new ChatPageViewModel();
            // Resolved here and used only by ShowChatHistory_Clicked to load stored messages.
            _iMessageService = DependencyService.Get<IMessageService>();
            this.SourceLanguage.SelectedIndex = 13;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            SetTextValuesPerSelectedLanguage();
        }

        public void SetTextValuesPerSelectedLanguage()
        {
            // Only the exact value English gives English labels. A missing preference defaults to
            // Tigrinya, and any other value also gets the Tigrinya text.
            if (Xamarin.Essentials.Preferences.Get("DefaultLanguage", "Tigrinya") == "English")
            {
                this.toolbarItem.Text = "Tigrinya AI";
                this.ShowChatHistory.Text = "Chat history";
                this.LanguageSelectorLabel.Text = "Select Language";
            }
            else
            {
                this.toolbarItem.Text = "ትግርኛ ኤኣይ";
                this.ShowChatHistory.Text = "ታሪኽ ዕላል";
                this.LanguageSelectorLabel.Text = "ቋንቋ ምረጽ";
            }
        }
        #region irrelevant


        public void ScrollTap(object sender, System.EventArgs e)
        {
            lock (new object())
            {
                if (this.BindingContext is not null)
                {
                    var vm = this.BindingContext as ChatPageViewModel;
                    // On the main thread, the delayed queue is drained by inserting each message
                    // at index 0, so the last one dequeued ends up first. Then the pending count
                    // is cleared and the list scrolls to its first item.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        while (vm.DelayedMessages.Count > 0) vm.Messages.Insert(0, vm.DelayedMessages.Dequeue());
                        vm.ShowScrollTap = false;
                        vm.LastMessageVisible = true;
                        vm.PendingMessageCount = 0;
                        ChatList?.ScrollToFirst();
                    });
                }
            }
        }
        public void OnListTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            chatInput.UnFocusEntry();
        }
        private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            source.Focus();
        }
        #endregion
        private async void ShowChatHistory_Clicked(object sender, System.EventArgs e)
        {
            if (this.BindingContext is not null)
            {
                var vm = this.BindingContext as ChatPageViewModel;
                var messages = await _iMessageService.GetMessagesListAsync();
                // Keeps the ten highest Ids, then sorts them ascending. With Ids 1 to 15 this
                // yields 6 to 15, and inserting each at index 0 puts 15 first and 6 tenth, ahead
                // of the messages already shown.
                var selectedMessages = messages.ToList().OrderByDescending(c => c.Id).Take(10).OrderBy(c => c.Id);
                foreach (var message in selectedMessages)
                {
                    vm.Messages.Insert(0, new Message { Text = message.Text, User = message.User });
                }
            }
        }
    }
}
