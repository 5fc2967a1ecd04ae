/*
 * Event payload that carries a notification's title and message text to handlers.
 */
using System;

namespace TigrinyaDictionary.Models
{
    public class NotificationEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
