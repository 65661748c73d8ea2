using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// The id of a permission operation: an int, a Guid or a code.
    /// The metadata contract's own type, not the PrilaDex.Users.Interfaces one: PrilaDex.Common.Business.Infrastructure's adapters (Users/Services, Users/Repositories, MetadataConvertExtensions) convert between the two.
    /// </summary>
    public class OperationId
    {
        object id;

        public OperationId(string id)
        {
            this.id = id;
        }

        public OperationId(int id)
        {
            this.id = id;
        }

        public OperationId(Guid id)
        {
            this.id = id;
        }

        public object Id
        {
            get { return id; }
        }
    }
}
