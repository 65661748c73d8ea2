namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// The data of the company the program works for, as the company data service reads and
    /// stores it; ArchCompanyId is the company's key in the cloud archive (empty when the company
    /// is not connected).
    /// </summary>
    public class CompanyData
    {
        public string Name { get; set; }

        public string ShortName { get; set; }

        public string Nip { get; set; }

        public string ArchCompanyId { get; set; }
    }
}
