using System;
using System.Collections.ObjectModel;

namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// The company's data for one date range: names and registry numbers, the person behind a
    /// one-person company, the main address and contact, and the bank accounts.
    /// </summary>
    public class CompanyData
    {
        public int Id { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }

        public string PersonFirstName { get; set; }

        public string PersonSurname { get; set; }

        public DateTime PersonBirthDate { get; set; }

        public string Nip { get; set; }

        public string NipUE { get; set; }

        public string Pesel { get; set; }

        public string Regon { get; set; }

        public bool Vies { get; set; }

        public string Bdo { get; set; }

        public string Krs { get; set; }

        public CompanyPersonKind CompanyPersonKind { get; set; }

        public string ArchCompanyId { get; set; }

        public Address Address { get; set; }

        public TeleITContact TeleITContact { get; set; }

        public ObservableCollection<BankAccount> BankAccounts { get; set; }
    }
}
