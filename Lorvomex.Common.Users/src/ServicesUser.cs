/*
 * Defines a fixed account reserved for service processes and adds a login check for it. The static
 * constructor subscribes to FLoginService.UserLoggingOn, so the check is active only after this
 * class is first used. AddServicesUser writes the account through FUsers.SaveUser.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Users
{
    public static class ServicesUser
    {
        public static readonly Guid ServicesUserGuid = new Guid("{1D01123A-CBE9-4F23-94B7-9FA5C19E4F62}");
        public const string ServicesUserLogin = "AppServicesUser";
        private const string ServicesUserPwd = "<services-user-password>";
        public const string ServicesUserType = "AppServices";
        public const string ServicesUserDescr = "Użytkownik dedykowany wyłącznie dla serwisów";

        static ServicesUser()
        { 
            FLoginService.UserLoggingOn += new ResultEventHandler<EventArgs>(FLoginService_UserLoggingOn);
        }

        private static IResult FLoginService_UserLoggingOn(object sender, EventArgs args)
        {
            CResult result = new CResult("ServicesUser.FLoginService_UserLoggingOn");
            string login = sender as string;
            // The sender carries the login name. An empty or non-string sender, or the services
            // login outside a service process, adds an error to the result. Any other login passes
            // with an empty result.
            if (string.IsNullOrEmpty(login) || 
                (login.Equals(ServicesUserLogin) && !ApplicationInfo.Info.IsService) )
            {
                // sprawdzenie użytkowników dedykowanych 
                result.Add(new ServiceCommonUserException(Lorvomex.Common.Users.Resource.OnlyCommonServicesUser, ServicesUserLogin));
            }
            return result;
        }

        internal static IResult AddServicesUser()
        {
            CResult result = new CResult("AddServicesUser");
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Active from the minimum to the maximum date with standard logon and an empty
                // configuration dictionary. Errors from SaveUser and any thrown exception are
                // collected in the returned result.
                IUser user = new CUser(new CIdentifier(ServicesUserGuid), ServicesUserLogin, ServicesUserDescr, false, 
                    UserAuthenticationMode.UsingStandardLogon, EVRIVIKDateTime.MinValue, EVRIVIKDateTime.MaxValue, ServicesUserPwd, EVRIVIKDateTime.Now, 
                    dict, ServicesUserType, true);
                result.Check(FUsers.SaveUser(user));
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }
    }
}
