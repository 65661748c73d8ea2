/*
 * Read-only start-up setting that tells whether to show the login dialog at start.
 */
namespace PrilaDex.Users.Interfaces
{
    public interface IUsersModuleRunParams
    {
        bool ShowUserLoginDialogAtStart { get; }

    }
}
