/*
 * Holds a single string Id, unlike the int Ids the word classes use.
 */
using System.Collections.Generic;

namespace Dictionary.Core.Models
{
    public class BaseEntity
    {
        public string Id { get; set; }
    }
}
