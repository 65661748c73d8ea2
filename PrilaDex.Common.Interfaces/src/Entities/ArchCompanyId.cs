namespace PrilaDex.Common.Interfaces.Entities
{
    /// <summary>
    /// Ids of a tenant and a company in the cloud service, with the company's NIP.
    /// </summary>
    public class ArchCompanyId
    {
        /// <summary>
        /// Tenant PublicKey z Isolution 
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Company PublicKey z Isolution
        /// </summary>
        public string CompanyId { get; set; }

        public string Nip { get; set; }
    }
}
