/*
 * Holds the identifier of a user being removed; the constructor is internal and the identifier
 * cannot be changed afterwards.
 */
namespace Lorvomex.Common.Users
{
    using Lorvomex.Common.Defs;

    [ObsoleteFrom("12.0.2.0")]
    public class CancelRemovingUserEventArgs : EVRIVIKCancelEventArgs
    {
        private IIdentifier userId;

        internal CancelRemovingUserEventArgs(IIdentifier userId)
        {
            this.userId = userId;
        }

        public IIdentifier UserId
        {
            get { return userId; }
        }
    }
}
