/*
 * Shows a chat entry whose placeholder follows the stored language preference; completing it runs
 * the send command of the view model two parents up, then refocuses and clears the entry.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TigrinyaDictionary.Views.Partials
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChatInputBarView : ContentView
    {
        public ChatInputBarView()
        {
            InitializeComponent();
            SetTextValuesPerSelectedLanguage();
            if (Device.RuntimePlatform == Device.iOS)
            {
                SetBinding(HeightRequestProperty,
                    new Binding("Height", BindingMode.OneWay, source: chatTextInput));
            }
        }
        public void SetTextValuesPerSelectedLanguage()
        {
            // Any stored value other than "English" selects the Tigrinya placeholder, and so does
            // a missing key, since it defaults to "Tigrinya".
            if (Preferences.Get("DefaultLanguage", "Tigrinya") == "English")
            {
                chatTextInput.Placeholder = "Ask me anything...";
            }
            else
            {
                chatTextInput.Placeholder = "ዝኾነ ነገር ሕተቱኒ...";
            }
        }
        public void ChatTextInput_Completed(object sender, EventArgs e)
        {
            ((Parent.Parent).BindingContext as ViewModels.ChatPageViewModel).MessageSendCommand.Execute(null);
            chatTextInput.Focus();
            chatTextInput.Text = string.Empty;
        }
        public void UnFocusEntry()
        {
            chatTextInput?.Unfocus();
        }
    }
}
