using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A dictionary (a list of elements the user picks from).
    /// </summary>
    [Serializable]
    public class Dictionary
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Shortcut { get; set; }

        public string Title { get; set; }
    }
}
