using System;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.DTO
{
    /// <summary>
    /// A dictionary (element kind) of the common data.
    /// </summary>
    public class Dictionary
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string Owner { get; set; }

        public string Shortcut { get; set; }
    }
}
