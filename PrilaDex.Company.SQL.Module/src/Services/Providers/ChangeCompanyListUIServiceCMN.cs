/*
 * Adapts the container-wide IChangeCompanyListUIService to the IChangeCompanyListUIServiceCMN
 * interface by forwarding each call unchanged.
 */
using PrilaDex.Company.Interfaces.Services;
using Lorvomex.Common.Subjects.Interfaces;
using System;
using Unity;


namespace PrilaDex.Company.SQL.Module.Services.Providers
{
    public class ChangeCompanyListUIServiceCMN :  IChangeCompanyListUIServiceCMN
    {
       private IChangeCompanyListUIService changeCompanyListUIService;

       public ChangeCompanyListUIServiceCMN(IChangeCompanyListUIService changeCompanyListUIService)
        {
            this.changeCompanyListUIService=changeCompanyListUIService;

        }
        /// <summary>
        /// Passes both callbacks straight through; the wrapped service decides when, and with which
        /// four strings, openAction is called.
        /// </summary>
        public void ChangeCompany(Action<string, string, string, string> openAction, Action closeAction)
        {
            changeCompanyListUIService.ChangeCompany(openAction, closeAction);
        }
    }
}
