using Lorvomex.MultiCompanyActions.Interfaces.Permissions;

namespace Lorvomex.MultiCompanyActions.Business.Models.Compare
{
    /// <summary>
    /// Immutable id and name pair; Name holds the code matched across databases.
    /// </summary>
    public sealed class PermissionCompareData : IPermissionCompareData
    {
        public PermissionCompareData(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }
    }
}
