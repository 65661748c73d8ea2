using Lorvomex.MultiCompanyActions.Interfaces.Permissions;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.MultiCompanyActions.Business.Models.Compare
{
    /// <summary>
    /// Built from the repository's (id, code) rows; the code is the name matched across
    /// databases. The rows are read once, here.
    /// </summary>
    public sealed class PermissionFullCompareDataSet : IPermissionFullCompareDataSet
    {
        public PermissionFullCompareDataSet(
            IEnumerable<(int id, int id2, string code)> operations,
            IEnumerable<(int id, int id2, string code)> stElements,
            IEnumerable<(int id, int id2, string code)> stElementKinds,
            IEnumerable<(int id, string code)> stRoles,
            IEnumerable<(int id, string code)> stGroups,
            IEnumerable<(int id, string code)> stSets,
            IEnumerable<(int id, string code)> stSetsDefs)
        {
            // ToList reads each source once, so the properties can be enumerated many times. The
            // id2 field is dropped and duplicate codes are kept. A null argument makes Select
            // throw.
            Operations = operations.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
            StElements = stElements.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
            StElementKinds = stElementKinds.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
            // Role, group, set and set definition rows have no second id and map the same way.
            Roles = stRoles.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
            Groups = stGroups.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
            Sets = stSets.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
            SetsDefs = stSetsDefs.Select(x => new PermissionCompareData(x.id, x.code)).ToList();
        }

        public IEnumerable<IPermissionCompareData> Operations { get; }
        public IEnumerable<IPermissionCompareData> StElements { get; }
        public IEnumerable<IPermissionCompareData> StElementKinds { get; }
        public IEnumerable<IPermissionCompareData> Roles { get; }
        public IEnumerable<IPermissionCompareData> Groups { get; }
        public IEnumerable<IPermissionCompareData> Sets { get; }
        public IEnumerable<IPermissionCompareData> SetsDefs { get; }
    }
}
