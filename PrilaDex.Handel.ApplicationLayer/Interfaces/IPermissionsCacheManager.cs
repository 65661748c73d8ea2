namespace PrilaDex.Handel.ApplicationLayer.Interfaces
{
    public interface IPermissionsCacheManager
    {
        /// <summary>
        /// Whether the user has the permission, given as its codes for both product lines.
        /// </summary>
        bool VerifyAccess(string permission);
    }
}
