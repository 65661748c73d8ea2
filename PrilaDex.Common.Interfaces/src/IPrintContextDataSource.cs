/*
 * Supplies a company name, address and NIP, plus company data as a string array for an optional
 * date.
 */
using System;

namespace PrilaDex.Common.Interfaces;

public interface IPrintContextDataSource
{
  string CompanyName { get; }

  string CompanyAdress { get; }

  string CompanyNip { get; }

  string[] GetCompanyData(DateTime? companyDate);
}
