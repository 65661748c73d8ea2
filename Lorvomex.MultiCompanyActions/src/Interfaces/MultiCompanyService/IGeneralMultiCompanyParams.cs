using Lorvomex.Common.Defs.Interfaces;
using Lorvomex.MultiCompanyActions.Interfaces.Enums;
using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using System.Collections.Generic;
using System.Reflection;
using System.Security;

namespace Lorvomex.MultiCompanyActions.Interfaces.MultiCompanyService
{
    /// <summary>
    /// Everything one bulk run needs: the databases, the actions to run in each and the data the
    /// user actions take.
    /// </summary>
    public interface IGeneralMultiCompanyParams
    {
        IEnumerable<IDatabaseLoginDetails> DatabaseLoginDetailList { get; }
        ICompanyLoginDetails CompanyLoginDetails { get; }
        IEnumerable<IActionNames> ActionNames { get; }
        IEnumerable<AssemblyName> AssemblyNames { get; }

        ILoginDetails NewUserLoginDetails { get; }
        SecureString TargetUserLogin { get; }
        SecureString NewPassword { get; }
        IPermissionFullCompareDataSet SourcePermissionFullCompareData { get; }
        IEnumerable<ISTEffPerm> SourceUserPermissions { get; }
    }
}
