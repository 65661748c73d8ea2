namespace PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO
{
    /// <summary>
    /// The KSeF certificate a user works with.
    /// </summary>
    public class KsefCertificatesUserDTO
    {
        public int UserId { get; set; }

        public int CertificateId { get; set; }
    }
}
