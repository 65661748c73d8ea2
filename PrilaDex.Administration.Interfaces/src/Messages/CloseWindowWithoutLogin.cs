/*
 * Message carrying the result of closing a window without logging in; the result is fixed at
 * construction.
 */
namespace PrilaDex.Administration.Interfaces.Messages
{
    public class CloseWindowWithoutLogin
    {
		public bool CloseResult { get; private set; }

		public CloseWindowWithoutLogin(bool closeResult)
        {
            this.CloseResult = closeResult;
        }
    }
}
