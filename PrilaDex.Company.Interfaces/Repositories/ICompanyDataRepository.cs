using System;
using System.Collections.Generic;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Events;

namespace PrilaDex.Company.Interfaces.Repositories
{
    /// <summary>
    /// The company's data by date ranges: the current range, the range at a date, the ranges
    /// between two dates or all of them, and saving a range.
    /// </summary>
    public interface ICompanyDataRepository
    {
        event EventHandler<CompanyDataChangedEventArgs> CompanyDataChanged;

        CompanyData GetCompanyData();

        CompanyData GetCompanyData(DateTime date);

        IList<CompanyData> GetCompanyData(DateTime dateFrom, DateTime dateTo);

        IList<CompanyData> GetFullCompanyData();

        void ModifyCompanyData(CompanyData companyData);
    }
}
