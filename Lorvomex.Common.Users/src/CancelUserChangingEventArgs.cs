/*
 * Describes a pending change to a user, created either from an identifier or from user objects,
 * and works out the identifier and the user from whichever was supplied. UserId tries the stored
 * identifier, then the new user, then the original user. User loads the user through
 * FUsers.GetUser when only an identifier is known and the change is not a delete, and caches the
 * result in the field.
 */
namespace Lorvomex.Common.Users
{
    using Lorvomex.Common.Defs;


    public class CancelUserChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {

        #region Il_Members

        private IUser originalUser;
        private IUser user;
        /// <summary>
        /// Starts as CIdentifier.Empty rather than null, so the constructors that take user objects
        /// leave it empty and UserId falls through to those objects.
        /// </summary>
        private IIdentifier userId = CIdentifier.Empty;

        #endregion

        #region Ctors

        /// <summary>
        /// testOnly defaults to true and is passed on to the base.
        /// </summary>
        public CancelUserChangingEventArgs(IIdentifier userId, DataChangeType changeType)
            : this(userId, changeType, true) { }

        public CancelUserChangingEventArgs(IIdentifier userId, DataChangeType changeType, bool testOnly) : base(changeType, testOnly)
        {
            this.userId = userId;
        }

        public CancelUserChangingEventArgs(IUser originalUser, IUser user, DataChangeType dcht) : base(dcht, true)
        {
            this.originalUser = originalUser;
            this.user = user;
        }

        public CancelUserChangingEventArgs(IUser originalUser, DataChangeType dcht) : this(originalUser, dcht, true) { }

        public CancelUserChangingEventArgs(IUser originalUser, DataChangeType dcht, bool testOnly) : base(dcht, testOnly)
        {
            this.originalUser = originalUser;
        }
        #endregion

        #region Properties

        public IIdentifier UserId
        {
            get 
            { 
                if(!CIdentifier.IsNullOrEmpty(userId))
                    return userId;
                else if (user != null)
                    return user.Id;
                else if (originalUser != null)
                    return originalUser.Id;

                return null;
            }
        }

        public IUser OriginalUser
        {
            get 
            {
                if(originalUser != null)
                    return originalUser;
                // With no stored original, this falls back to User, which may load the user by
                // identifier.
                return User;
            }
            internal set
            {
                originalUser = value;
            }
        }

        public IUser User 
        {
            get
            {
                if (user == null)
                {
                    // For a delete, no lookup by identifier is made and the original user is
                    // returned instead. Otherwise the out argument stores the loaded user in the
                    // field, so later reads skip the lookup.
                    if (!CIdentifier.IsNullOrEmpty(userId) &&
                        ChangeType != DataChangeType.Delete)
                        EVRIVIKUtility.Verify(FUsers.GetUser(userId, out user));
                    else if (originalUser != null)//i.e. creation & deletion
                        return originalUser;
                }

                return user;
            }
        }

        #endregion
    }
}
