// Stand-in for PrilaDex.CommonDocuments.Client.ClientFacade, the entry of the CommonDocuments client:
// it is initialised for an application line and names the CMN modules of the documents to load
// (KDBootstrapper adds them to the modules CMNLibs loads). That product is not part of this
// repository: initialising it starts nothing and it names no module.
namespace PrilaDex.CommonDocuments.Client
{
    using System.Collections.Generic;
    using Lorvomex.Common.Application;
    using PrilaDex.Cyvetro.CommonDocuments.ApplicationPlugin;

    public static class ClientFacade
    {
        public static void Init(CyvetroApplicationLinePlugin applicationLinePlugin, List<string> dataSetNames, bool arg1, bool arg2)
        {
        }

        public static IEnumerable<IModuleToLoad> GetModulesToLoad()
        {
            return new List<IModuleToLoad>();
        }
    }
}
