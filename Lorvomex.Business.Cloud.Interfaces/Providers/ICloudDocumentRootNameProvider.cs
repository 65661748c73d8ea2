/*
 * Declares an interface with no members; implementers owe nothing more.
 */
namespace Lorvomex.Business.Cloud.Interfaces.Providers
{
    public interface ICloudDocumentRootNameProvider
    {
    }
}
