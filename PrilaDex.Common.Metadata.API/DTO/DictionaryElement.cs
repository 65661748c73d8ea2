using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An element of a dictionary, with the extended attributes some dictionaries give it.
    /// </summary>
    [Serializable]
    public class DictionaryElement
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Shortcut { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }

        public ExAttribute[] ExtendedAttributes { get; set; }
    }
}
