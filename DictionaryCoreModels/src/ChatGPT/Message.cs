namespace Dictionary.Core.Models.ChatGPT
{
    /// <summary>
    /// One chat line; User is App.User for the questions and the assistant's name for answers.
    /// </summary>
    public class Message
    {
        public int Id { get; set; }
        public string Text { get; set; }
        public string User { get; set; }
    }
}
