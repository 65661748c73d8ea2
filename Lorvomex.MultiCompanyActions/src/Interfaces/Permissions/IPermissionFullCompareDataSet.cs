using System.Collections.Generic;

namespace Lorvomex.MultiCompanyActions.Interfaces.Permissions
{
    /// <summary>
    /// The permission elements of one database, used to map permission ids between databases by
    /// name.
    /// </summary>
    public interface IPermissionFullCompareDataSet
    {
        IEnumerable<IPermissionCompareData> Operations { get; }
        IEnumerable<IPermissionCompareData> StElements { get; }
        IEnumerable<IPermissionCompareData> Roles { get; }
        IEnumerable<IPermissionCompareData> Groups { get; }
        IEnumerable<IPermissionCompareData> Sets { get; }
    }
}
