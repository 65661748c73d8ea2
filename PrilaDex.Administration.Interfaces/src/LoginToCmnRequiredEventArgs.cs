/*
 * Event data for a Cmn login request, optionally carrying the target company along with user
 * credentials and an integrated-login flag.
 */
using System;

namespace PrilaDex.Administration.Interfaces
{
    public class LoginToCmnRequiredEventArgs : EventArgs
    {
        public LoginToCmnRequiredEventArgs()
        {
            this.IntegratedLogin = false;
        }

        /// <summary>
        /// IntegratedLogin is not set here but still starts as false, the bool default, just as
        /// with the parameterless constructor.
        /// </summary>
        public LoginToCmnRequiredEventArgs(ICompanyInfo companyInfo)
        {
            this.companyInfo = companyInfo;
        }

        public ICompanyInfo companyInfo { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public bool IntegratedLogin { get; set; }
    }
}
