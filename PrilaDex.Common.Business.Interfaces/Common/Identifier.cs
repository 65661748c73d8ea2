using System;

namespace PrilaDex.Common.Business.Interfaces.Common
{
    /// <summary>
    /// The identifier of a record: its integer id and its Guid (either may be unset).
    /// </summary>
    public class Identifier
    {
        public Identifier(int id, Guid guid)
        {
            Id = id;
            Guid = guid;
        }

        public int Id { get; set; }

        public Guid Guid { get; set; }
    }
}
