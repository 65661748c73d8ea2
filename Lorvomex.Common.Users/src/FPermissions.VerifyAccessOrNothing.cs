using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
    public static partial class FPermissions
    {
        /// <summary>
        /// Verifies the request as VerifyAccess does. A request for nothing (its operation is not defined in the
        /// firm's database, so the request is the all-empty one) is no error and grants nothing.
        /// </summary>
        public static IResult VerifyAccessOrNothing(PermissionRequest permission, out bool granted)
        {
            if (permission == null || CIdentifier.IsNullOrEmpty(permission.OperationId))
            {
                granted = false;
                return new CResult("VerifyAccessOrNothing");
            }
            return VerifyAccess(permission, out granted);
        }
    }
}
