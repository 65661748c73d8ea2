using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An operation of the permission system (the metadata side of the users module Operation).
    /// </summary>
    public class Operation
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string Shortcut { get; set; }

        public string Group { get; set; }

        public string Module { get; set; }

        public string Description { get; set; }
    }
}
