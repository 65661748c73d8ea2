using PrilaDex.Common.Interfaces;
using Prism.Modularity;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Keeps the application's module instances in the order they registered themselves (each
    /// module registers in its constructor). A module already present is not added again.
    /// ModulesExtender takes from it the modules to post-initialize and, in reverse order, to
    /// deinitialize. It is an ObjectsContainer too: modules register themselves through either
    /// interface (eArchiveModule as IObjectsContainer).
    /// </summary>
    public class ModulesContainer : ObjectsContainer, IModulesContainer
    {
        public void Register(IModule module)
        {
            base.Register(module);
        }
    }
}
