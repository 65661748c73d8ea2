/*
 * Carries a single flag telling whether a user is logged on.
 */
namespace PrilaDex.App.Interfaces.ShowInformation
{
    public class LoggedOn
    {
        public LoggedOn()
        {
        }
        public bool UserLoggedOn { get; set; }
    }
}
