/*
 * Shows a wizard that applies named actions to several companies using the given assemblies. The
 * second overload passes any extra parameters through a params array.
 */
using System.Collections.Generic;
using System.Reflection;

namespace PrilaDex.Administration.Interfaces.Services
{
    public interface IMultiCompanyServiceShowWizard
    {
        void ShowWizard(IEnumerable<ICompanyInfo> companies, IEnumerable<string> actions, IEnumerable<AssemblyName> assemblyNames);
        void ShowWizard(IEnumerable<ICompanyInfo> companies, IEnumerable<string> actions, IEnumerable<AssemblyName> assemblyNames, params object[] additionalParams);
    }
}
