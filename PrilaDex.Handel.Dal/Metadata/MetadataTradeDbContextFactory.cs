/*
 * Implements the memberless IMetadataTradeDbContextFactory; the class holds no state or members.
 */
namespace PrilaDex.Handel.Dal.Metadata
{
    public class MetadataTradeDbContextFactory : IMetadataTradeDbContextFactory
    {
    }
}
