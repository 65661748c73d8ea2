namespace Lorvomex.MultiCompanyActions.Interfaces.Permissions
{
    /// <summary>
    /// Id of a permission element in one database with the name (code) that identifies it in
    /// every database.
    /// </summary>
    public interface IPermissionCompareData
    {
        int Id { get; }
        string Name { get; }
    }
}
