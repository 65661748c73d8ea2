using Lorvomex.Common.Defs;
using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Interfaces.Factories
{
    /// <summary>
    /// Reads the registered program modules and registers them again in a new session, which a
    /// database conversion needs.
    /// </summary>
    public interface IFModulesVersionFactory
    {
        Dictionary<string, IRegisteredModule> GetRegisteredModules();
        void RegisterModulesFromList(Dictionary<string, IRegisteredModule> registeredModules);
    }
}
