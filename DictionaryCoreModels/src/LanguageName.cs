/*
 * Defines fourteen string constants that name languages, for code that stores or compares a
 * language name as text. Because they are const, their values are compiled into any code that uses
 * them.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public static class LanguageName
    {
        /// <summary>
        /// nameof yields the identifier itself, so English holds "English" and Somali holds
        /// "Somali", and renaming a constant changes its value.
        /// </summary>
        public const string English = nameof(English);

        public const string Tigrinya = nameof(Tigrinya);

        public const string Spanish = nameof(Spanish);

        public const string Italian = nameof(Italian);

        public const string French = nameof(French);

        public const string Arabic = nameof(Arabic);

        public const string Amharic = nameof(Amharic);

        public const string German = nameof(German);

        public const string Dutch = nameof(Dutch);

        public const string Hebrew = nameof(Hebrew);

        public const string Norwegian = nameof(Norwegian);

        public const string Swedish = nameof(Swedish);

        public const string Swahili = nameof(Swahili);

        public const string Somali = nameof(Somali);
    }
}
