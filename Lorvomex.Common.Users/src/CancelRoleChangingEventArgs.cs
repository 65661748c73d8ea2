namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Defines the arguments of the RoleChanging events of the RoleServices.
    /// </summary>
    public class CancelRoleChangingEventArgs : Defs.EVRIVIKCancelDataChangingEventArgs
    {
        /// <summary>
        /// Both roles are set only in the constructor and exposed read-only, so listeners can
        /// inspect them but not replace them.
        /// </summary>
        private IRole oldRole;
        private IRole newRole;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="oldRole">The old or current role of the database.</param>
        /// <param name="newRole">The new role to save in the database.</param>
        /// <param name="changeType">Type of the change that will be applied.</param>
        public CancelRoleChangingEventArgs(IRole oldRole, IRole newRole, Defs.DataChangeType changeType) : this(oldRole, newRole, changeType, true)
        {
        }

        /// <summary>
        /// Only code in this assembly can pick testOnly. The public constructor always passes true,
        /// so outside callers cannot build arguments with testOnly false.
        /// </summary>
        internal CancelRoleChangingEventArgs(IRole oldRole, IRole newRole, Defs.DataChangeType changeType, bool testOnly) : base(changeType, testOnly)
        {
            // Roles are stored as given, without null checks.
            this.newRole = newRole;
            this.oldRole = oldRole;
        }

        /// <summary>
        /// The old or current role of the database.
        /// </summary>
        public IRole OldRole
        {
            get
            {
                return this.oldRole;
            }
        }

        /// <summary>
        /// The new role to save in the database.
        /// </summary>
        public IRole NewRole
        {
            get
            {
                return this.newRole;
            }
        }
    }
}
