/*
 * Implements the memberless IMetadataTradeDbContext; the class holds no state or members.
 */
namespace PrilaDex.Handel.Dal.Metadata
{
    public class MetadataTradeDbContext : IMetadataTradeDbContext
    {
    }
}
