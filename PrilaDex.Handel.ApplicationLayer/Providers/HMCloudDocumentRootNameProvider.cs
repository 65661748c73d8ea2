/*
 * An empty class implementing the imported cloud provider interface; it holds no state.
 */
using Lorvomex.Business.Cloud.Interfaces.Providers;

namespace PrilaDex.Handel.ApplicationLayer.Providers
{
    public class HMCloudDocumentRootNameProvider : ICloudDocumentRootNameProvider
    {
    }
}
