/*
 * Carries the company and the kind of change for a cancellable notice raised before a company
 * changes; the change type goes to the base class and the company stays readable to handlers.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Company
{
    /// <summary>
    /// Argumenty zdarzenia bedacego wynikiem proby zmiany firmy
    /// </summary>
    public class CancelCompanyChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {
        #region Constructor
        /// <summary>
        /// The company is stored as given, with no null check.
        /// </summary>
        public CancelCompanyChangingEventArgs(ICompany company, DataChangeType changeType)
            :
            base(changeType)
        {
            m_Company = company;
        }
        #endregion

        #region public ICompany Company { get; }

        public ICompany Company
        {
            get { return m_Company; }
        }
        #endregion

        #region Private fields
        private ICompany m_Company;
        #endregion
    }
}
