/*
 * Holds an SDK user context built from the logged-in user's id and login and the current company
 * name. It is built in the constructor and rebuilt on each logon event, so a current user and
 * company data must exist when this is constructed.
 */
using System;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Attachments.Api.Sdk.Authorization;
using UserContext = Lorvomex.Attachments.Api.Sdk.Authorization.UserContext;

namespace PrilaDex.Common.Business.Infrastructure.AttachmentsCore
{
    public class UserContextProvider : IUserContextProvider
    {
        private readonly PrilaDex.Users.Interfaces.Services.ILoginService _loginService;
        private readonly ICompanyDataService _companyDataService;

        public UserContextProvider(PrilaDex.Users.Interfaces.Services.ILoginService loginService, ICompanyDataService companyDataService)
        {
            _loginService = loginService;
            _companyDataService = companyDataService;

            _loginService.UserLoggedOn += LoginService_UserLoggedOn;

            RefreshUserContext();
        }

        private void LoginService_UserLoggedOn(object sender, EventArgs e)
        {
            RefreshUserContext();
        }

        public UserContext UserContext { get; private set; }

        private void RefreshUserContext()
        {
            // Replaces the whole object instead of changing it, so code holding an earlier
            // reference keeps the previous user's values.
            UserContext = new UserContext(_loginService.CurrentUser.Id, _loginService.CurrentUser.Login,
                _companyDataService.GetCompanyData().Name);
        }
    }

}
