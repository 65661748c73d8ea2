using PrilaDex.Database.Interfaces;

namespace PrilaDex.JoinedCompany.ApplicationLayer
{
    /// <summary>
    /// Obiekt odpowiedzialny za zewnętrzne dołączenie firm.
    /// </summary>
    public interface ICompanyJoiner
    {
        /// <summary>
        /// Dołącza firmę na podstawie dostarczonych danych.
        /// </summary>
        JoinedCompanyRecord JoinCompany();
    }
}
