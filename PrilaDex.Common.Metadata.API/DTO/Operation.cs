using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An operation of the permission system (the metadata side of the users module Operation).
    /// The metadata contract's own type, not the PrilaDex.Users.Interfaces one: PrilaDex.Common.Business.Infrastructure's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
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

        /// <summary>
        /// True when the id names this operation (by int id, Guid or shortcut).
        /// </summary>
        public bool Matches(OperationId operationId)
        {
            switch (operationId?.Id)
            {
                case int id:
                    return Id == id;
                case Guid guid:
                    return Guid == guid;
                case string code:
                    return string.Equals(Shortcut, code, StringComparison.OrdinalIgnoreCase);
                default:
                    return false;
            }
        }
    }
}
