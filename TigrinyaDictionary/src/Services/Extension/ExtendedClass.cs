/*
 * Moves a date forward one calendar year, so a leap-day date lands on February 28.
 */
using System;

namespace TigrinyaDictionary.Services.Extension
{
    public static class ExtendedClass
    {
        public static DateTime AddSubTime(this DateTime dateTime)
        {
           return dateTime.AddYears(1);
        }
    }
}
