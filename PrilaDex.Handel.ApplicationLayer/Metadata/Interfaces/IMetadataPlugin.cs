/*
 * Declares an interface with no members, so any class can implement it.
 */
namespace PrilaDex.Handel.ApplicationLayer.Metadata.Interfaces
{
    public interface IMetadataPlugin
    {
    }
}
