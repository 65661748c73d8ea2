using Lorvomex.Common.Defs;
using Identifier = PrilaDex.Common.Business.Interfaces.Common.Identifier;

namespace PrilaDex.Common.Business.Infrastructure.Extensions
{
    /// <summary>
    /// Converts identifiers between the Lorvomex IIdentifier/CIdentifier types and the business
    /// Identifier, carrying both the integer and GUID parts.
    /// </summary>
    public static class IdentifierExtensions
    {
        public static Identifier ToIdentifier(this IIdentifier id)
        {
            return new(id.IntId, id.GuidId);
        }

        public static CIdentifier ToCIdentifier(this Identifier id)
        {
            return new(id.Id, id.Guid);
        }
    }
}
