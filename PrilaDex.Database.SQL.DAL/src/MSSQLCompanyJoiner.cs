/*
 * Implements ICompanyJoiner with a JoinCompany that always throws NotSupportedException, so this
 * class never produces a joined-company record.
 */
using System;
using PrilaDex.Database.Interfaces;
using PrilaDex.Database.ApplicationLayer;


namespace PrilaDex.Database.SQL.DAL
{
    using PrilaDex.JoinedCompany.ApplicationLayer;

    public class MSSQLCompanyJoiner : ICompanyJoiner
    {
        #region ICompanyJoiner Members

        public JoinedCompanyRecord JoinCompany()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
