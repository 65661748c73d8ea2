/*
 * Three change notifications for users: removal, addition and modification. Each one fixes the
 * DataChangeType it passes to the base and exposes the base Id as UserId. Their constructors are
 * internal.
 */
namespace Lorvomex.Common.Users
{
    using Lorvomex.Common.Defs;
    using System.Collections.Generic;

    [ObsoleteFrom("12.0.2.0")]
    public class RemovedUserEventArgs : DataChangedEventArgs
    {
        /// <summary>
        /// Both a single user identifier and a list of identifiers are passed on; the base decides
        /// how they are combined.
        /// </summary>
        internal RemovedUserEventArgs(IIdentifier userId, IList<IIdentifier> usersIds,
             RemoteNotificationInformation notificationInformation)
            : base(userId, usersIds, DataChangeType.Delete, notificationInformation)
        {

        }
        public IIdentifier UserId
        {
            get { return Id; }
        }
    }

    [ObsoleteFrom("12.0.2.0")]
    public class AddedUserEventArgs : DataChangedEventArgs
    {
        internal AddedUserEventArgs(IIdentifier userId, IList<IIdentifier> usersIds,
             RemoteNotificationInformation notificationInformation)
            : base(userId, usersIds, DataChangeType.Add, notificationInformation)
        {

        }
        public IIdentifier UserId
        {
            get { return Id; }
        }
    }

    [ObsoleteFrom("12.0.2.0")]
    public class ModifiedUserEventArgs : DataChangedEventArgs
    {
        internal ModifiedUserEventArgs(IIdentifier userId, IList<IIdentifier> usersIds,
             RemoteNotificationInformation notificationInformation)
            : base(userId, usersIds, DataChangeType.Modify, notificationInformation)
        {

        }
        public IIdentifier UserId
        {
            get { return Id; }
        }
    }
}
