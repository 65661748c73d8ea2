/*
 * Event data for CompanyJoined and CompanyDetached, handing subscribers the affected
 * JoinedCompanyRecord, which handlers can also replace.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public class JoinedCompanyEventArgs : EventArgs
    {
        public JoinedCompanyEventArgs(JoinedCompanyRecord joinedCompanyRecord)
        {
            JoinedCompanyRecord = joinedCompanyRecord;
        }

        public JoinedCompanyRecord JoinedCompanyRecord { get; set; }
    }
}
