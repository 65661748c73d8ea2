using Lorvomex.MultiCompanyActions.Interfaces.LoginDetails;
using System;

namespace Lorvomex.MultiCompanyActions.Business.Models.LoginDetails
{
    /// <summary>
    /// Carries the credentials the user entered in the login dialog.
    /// </summary>
    public class EventArgsLoginChanged : EventArgs
    {
        public EventArgsLoginChanged(ILoginDetails loginDetails)
        {
            LoginDetails = loginDetails;
        }

        public ILoginDetails LoginDetails { get; }
    }
}
