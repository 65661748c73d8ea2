using System.Collections.Generic;
using System.Linq;

using PrilaDex.Common.Interfaces;
using Prism.Modularity;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Keeps the application's module instances in the order they registered themselves (each
    /// module registers in its constructor). A module already present is not added again.
    /// ModulesExtender takes from it the modules to post-initialize and, in reverse order, to
    /// deinitialize.
    /// </summary>
    public class ModulesContainer : IModulesContainer
    {
        private readonly List<IModule> modules = new List<IModule>();

        public void Register(IModule module)
        {
            if (!modules.Contains(module))
            {
                modules.Add(module);
            }
        }

        public IEnumerable<T> ResolveAll<T>()
        {
            return modules.OfType<T>().ToList();
        }
    }
}
