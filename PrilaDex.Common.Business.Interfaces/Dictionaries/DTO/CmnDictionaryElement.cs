using System;

namespace PrilaDex.Common.Business.Interfaces.Dictionaries.DTO
{
    /// <summary>
    /// A row of the dictionary elements view: an element and the dictionary it belongs to.
    /// </summary>
    public class CmnDictionaryElement
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public int DictionaryId { get; set; }

        public Guid DictionaryGuid { get; set; }

        public string Title { get; set; }

        public string Shortcut { get; set; }

        public string Description { get; set; }

        public string AccountNo { get; set; }

        public int Position { get; set; }

        public bool IsActive { get; set; }
    }
}
