/*
 * Event data telling handlers which kind of change happened to the list of companies; the value is
 * fixed at construction.
 */
using System;

namespace Lorvomex.Common.Subjects.Company
{
    public class CompaniesListChangedEventArgs : EventArgs
    {
        private CompaniesListChangeType m_ChangeType;

        public CompaniesListChangedEventArgs(CompaniesListChangeType m_ChangeType)
        {
            this.m_ChangeType = m_ChangeType;
        }

        public CompaniesListChangeType ChangeType { get { return m_ChangeType; } }
    }
}
