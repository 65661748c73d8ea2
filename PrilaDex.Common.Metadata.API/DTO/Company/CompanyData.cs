namespace PrilaDex.Common.Metadata.API.DTO.Company
{
    /// <summary>
    /// The data of the company the program works for.
    /// </summary>
    public class CompanyData
    {
        public string Name { get; set; }

        public string ShortName { get; set; }

        public string Nip { get; set; }
    }
}
