using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An extended attribute of a dictionary element: its name, caption and value.
    /// </summary>
    [Serializable]
    public class ExAttribute
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public object Value { get; set; }
    }
}
