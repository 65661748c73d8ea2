/*
 * Reads the company opening trace from FCompany and presents it as the one logon trace this
 * repository knows about. Adding a trace does nothing.
 */
using PrilaDex.Users.ApplicationLayer.DTO;
using PrilaDex.Users.ApplicationLayer.Repositories;
using PrilaDex.Users.Interfaces.DTO;
using Lorvomex.Common.Subjects.Company;
using Lorvomex.Common.Users;
using System.Collections.Generic;

namespace PrilaDex.Users.DAL.Repositories
{
    public class UserLogonTraceRepositorySERP : IUserLogonTraceRepository
    {
        public IList<UserLogonTrace> GetUserLogonTraces()
        {
            // The list always holds exactly one element, which is null when there is no opening
            // trace.
            return new[] { GetLastUserLogonTrace() };
        }

        public UserLogonTrace GetLastUserLogonTrace()
        {
            Lorvomex.Common.Defs.CResult.Verify(FCompany.GetCompanyOpeningTrace(out ICompanyOpeningTrace trace));

            if (trace == null)
                return null;

            // FirmName is used as the company name unless it is empty, in which case
            // ServerAndDatabaseName is used. Any authentication mode other than standard logon
            // maps to integrated logon.
            return new UserLogonTrace()
            {
                ModuleCode = trace.ModuleCode,
                JoinedCompanyUniqueName = string.IsNullOrEmpty(trace.FirmName) ? trace.ServerAndDatabaseName : trace.FirmName,
                AuthenticationMode = trace.Authentication == UserAuthenticationMode.UsingStandardLogon ? AuthenticationMode.UsingStandardLogon : AuthenticationMode.UsingIntegratedLogon,
                UserName = trace.LoginName,
                LastLogonDateTime = trace.OpenDate
            };
        }

        /// <summary>
        /// Nothing is stored, so later reads never reflect traces passed in here.
        /// </summary>
        public void AddUserLogonTrace(UserLogonTrace userLogonTrace)
        {
            // Not supported.
        }
    }
}
