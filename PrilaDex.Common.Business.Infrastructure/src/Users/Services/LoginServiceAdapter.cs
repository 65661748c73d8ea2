/*
 * Wraps the users module's login service as the metadata API's ILoginService, re-raising its logon
 * and logoff events and converting the current user each time it is read.
 */
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using System;

namespace PrilaDex.Common.Business.Infrastructure.Users.Services
{
    public class LoginServiceAdapter : ILoginService
    {
        private readonly PrilaDex.Users.Interfaces.Services.ILoginService loginService;

        public LoginServiceAdapter(PrilaDex.Users.Interfaces.Services.ILoginService loginService)
        {
            this.loginService = loginService;
            // Handlers are hooked in the constructor, so events are forwarded from construction
            // onward, with sender and arguments passed through unchanged.
            this.loginService.UserLoggedOn += (x, y) => UserLoggedOn?.Invoke(x, y);
            this.loginService.UserLoggedOff += (x, y) => UserLoggedOff?.Invoke(x, y);
        }

        public event EventHandler<EventArgs> UserLoggedOn;
        public event EventHandler<EventArgs> UserLoggedOff;

        public User CurrentUser
        {
            get
            {
                var user = this.loginService.CurrentUser;
                // When no user is logged on, the result is null rather than a converted object.
                if (user is null)
                { return null; }

                return user.MetadataConvert();
            }
        }
    }
}
