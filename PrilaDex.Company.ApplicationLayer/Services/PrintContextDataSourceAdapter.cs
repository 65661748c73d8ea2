using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Company.Interfaces.DTO;
using PrilaDex.Company.Interfaces.Repositories;

namespace PrilaDex.Company.ApplicationLayer.Services
{
    /// <summary>
    /// The company's data as printouts head them (name, address, NIP), read from the company data
    /// repository: the current data, or the data valid on a given date.
    /// </summary>
    public class PrintContextDataSourceAdapter : IPrintContextDataSource
    {
        private readonly ICompanyDataRepository companyDataRepository;

        public PrintContextDataSourceAdapter(ICompanyDataRepository companyDataRepository)
        {
            this.companyDataRepository = companyDataRepository;
        }

        public string CompanyName => companyDataRepository.GetCompanyData()?.Name;

        public string CompanyAdress => FormatAddress(companyDataRepository.GetCompanyData()?.Address);

        public string CompanyNip => companyDataRepository.GetCompanyData()?.Nip;

        /// <summary>
        /// The lines of the company's heading: name, address and NIP of the data valid on the date;
        /// with no date, of the current data.
        /// </summary>
        public string[] GetCompanyData(DateTime? companyDate)
        {
            CompanyData data = companyDate.HasValue
                ? companyDataRepository.GetCompanyData(companyDate.Value)
                : companyDataRepository.GetCompanyData();

            if (data == null)
                return new string[0];

            return new[] { data.Name, FormatAddress(data.Address), data.Nip };
        }

        /// <summary>
        /// "Street HouseNo/ApartmentNo, PostCode City"; the parts the address lacks are left out.
        /// </summary>
        private static string FormatAddress(Address address)
        {
            if (address == null)
                return string.Empty;

            string number = address.HouseNo;
            if (!string.IsNullOrEmpty(address.ApartmentNo))
                number = string.IsNullOrEmpty(number) ? address.ApartmentNo : number + "/" + address.ApartmentNo;

            string streetLine = JoinNotEmpty(" ", string.IsNullOrEmpty(address.Street) ? address.City : address.Street, number);
            string cityLine = JoinNotEmpty(" ", address.PostCode, string.IsNullOrEmpty(address.PostOffice) ? address.City : address.PostOffice);

            return JoinNotEmpty(", ", streetLine, cityLine);
        }

        private static string JoinNotEmpty(string separator, params string[] parts)
        {
            var notEmpty = new List<string>();
            foreach (var part in parts)
            {
                if (!string.IsNullOrEmpty(part))
                    notEmpty.Add(part);
            }

            return string.Join(separator, notEmpty);
        }
    }
}
