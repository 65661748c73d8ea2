/*
 * Identifies a record by an int id, a Guid, or both, with an unset part left as 0 or Guid.Empty.
 * Two identifiers are equal only when both the id and the Guid match.
 */
using System;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Identifies a record by its integer id, its Guid, or both.
    /// </summary>
    public class Identifier
    {
        public Identifier(int id)
            : this(id, Guid.Empty)
        {
        }

        public Identifier(Guid guid)
            : this(0, guid)
        {
        }

        public Identifier(int id, Guid guid)
        {
            Id = id;
            Guid = guid;
        }

        public int Id { get; set; }

        public Guid Guid { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Identifier other && other.Id == Id && other.Guid == Guid;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode() ^ Guid.GetHashCode();
        }

        public override string ToString()
        {
            // Prints only the id when the Guid is empty. For example, new Identifier(5) gives "5".
            return Guid == Guid.Empty ? Id.ToString() : $"{Id} {Guid}";
        }
    }
}
