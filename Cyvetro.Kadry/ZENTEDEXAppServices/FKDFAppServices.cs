using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;

namespace Cyvetro.Kadry.ZENTEDEXAppServices
{
    /// <summary>
    /// The payroll application's services on the CMN side (the .NET services of the native program).
    /// </summary>
    public static class FKDFAppServices
    {
        /// <summary>
        /// The CMN modules of the payroll application's services, which KDBootstrapper adds to the
        /// modules CMNLibs loads. Those service modules are not in this program: the list is empty.
        /// </summary>
        public static IResult GetServiceModulesToLoad(out IEnumerable<IModuleToLoad> serviceModulesToLoad)
        {
            serviceModulesToLoad = new List<IModuleToLoad>();
            return new CResult("FKDFAppServices.GetServiceModulesToLoad");
        }
    }
}
