namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Value of PermissionGranted in the permission definitions (DSDefPermissions): 0 no grant,
    /// 1 a grant of the user's own, 2 a grant delegated on, 3 a grant the user has through a role or
    /// group, which outranks the others.
    /// </summary>
    public enum PermissionInheritedType : byte
    {
        NotGranted = 0,
        Granted = 1,
        Redelegation = 2,
        Inherited = 3
    }
}
