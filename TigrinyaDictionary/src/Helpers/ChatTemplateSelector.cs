/*
 * Chooses a chat bubble layout for each list item: a Message whose User equals App.User gets the
 * outgoing cell, any other Message the incoming cell, and anything else gets no template.
 */
using Dictionary.Core.Models.ChatGPT;

using TigrinyaDictionary.Views.Cells;

using Xamarin.Forms;

namespace TigrinyaDictionary.Helpers
{
    public class ChatTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both templates are built once in the constructor, so every selection returns one of the
        /// same two instances.
        /// </summary>
        private readonly DataTemplate incomingDataTemplate;
        private readonly DataTemplate outGoingDataTemplate;


        public ChatTemplateSelector()
        {
            this.incomingDataTemplate = new DataTemplate(typeof(IncomingViewCell));
            this.outGoingDataTemplate = new DataTemplate(typeof(OutgoingViewCell));
           
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var messageVm = item as Message;
            if (messageVm == null)
                return null;

            return messageVm.User == App.User ? this.outGoingDataTemplate : this.incomingDataTemplate;
        }
    }
}
