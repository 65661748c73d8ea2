namespace Lorvomex.Common.Users
{
    using Lorvomex.Common.Defs;

    public partial class UserChangedEventArgs
    {
        /// <summary>
        /// A change made in this session: the user as it was (null for a new one) and as it is now;
        /// the id is the user's.
        /// </summary>
        public UserChangedEventArgs(IUser originalUser, IUser user, DataChangeType dcht)
            : base((user ?? originalUser) == null ? null : (user ?? originalUser).Id, dcht, null)
        {
            this.originalUser = originalUser;
            this.user = user;
        }

    }
}
