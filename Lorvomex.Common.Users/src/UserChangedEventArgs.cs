/*
 * Notification that one or more users changed, created from an identifier, a list of identifiers
 * or another args object. UserId prefers the base Id. User loads the user lazily through
 * FUsers.GetUser unless the change is a delete, and caches the result.
 */
namespace Lorvomex.Common.Users
{
    using Lorvomex.Common.Defs;
    using System.Collections.Generic;

    [System.Serializable]
    public partial class UserChangedEventArgs : DataChangedEventArgs
    {
        private IUser originalUser;
        private IUser user;

        public UserChangedEventArgs(DataChangedEventArgs args) : base (args)
        {
        }

        public UserChangedEventArgs(IIdentifier userId, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : base(userId, dcht, remoteNotification)
        {
        }

        public UserChangedEventArgs(IList<IIdentifier> usersIds, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : base(usersIds, dcht, remoteNotification)
        {
        }

        public IIdentifier UserId
        {
            get 
            {
                // This only checks Id for null, while User also rejects an empty identifier
                // through CIdentifier.IsNullOrEmpty.
                if (Id != null)
                    return Id;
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
                return User;
            }
        }

        public IUser User
        {
            get
            {
                // For a delete, no lookup is made and the field is returned as it is. Otherwise
                // the first successful read stores the user in the field, so later reads do not
                // call GetUser again.
                if(user == null && ChangeType != DataChangeType.Delete &&
                    !CIdentifier.IsNullOrEmpty(UserId))
                        EVRIVIKUtility.Verify( FUsers.GetUser(Id, out user));

                return user;
            }
        }
    }
}
