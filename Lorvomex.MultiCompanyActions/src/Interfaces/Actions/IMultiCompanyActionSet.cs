using Lorvomex.MultiCompanyActions.Enums.Actions;
using Lorvomex.MultiCompanyActions.Interfaces.Actions.Reports;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvomex.MultiCompanyActions.Interfaces.Actions
{
    /// <summary>
    /// The company sets of one bulk run across companies.
    /// </summary>
    public interface IMultiCompanyActionSet
    {
        IEnumerable<ICompanyReport> ExecuteSet();
        ICollection<ICompanyReport> GetBulkReport();
        void SetStrategy(BulkStrategy bulkStrategy);
        void AddCompanyActionSet(ICompanyActionSet companyActionSet);
        void AddCompanyActionSetRange(IEnumerable<ICompanyActionSet> companyActionSet);
        void SetAdditionalAssemblyNamesToLoad(IEnumerable<AssemblyName> assemblyNames);
    }
}
