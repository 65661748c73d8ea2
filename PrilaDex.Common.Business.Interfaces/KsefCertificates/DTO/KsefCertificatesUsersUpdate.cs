namespace PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO
{
    /// <summary>
    /// A change of the KSeF certificate of a user; no certificate takes the user's away.
    /// </summary>
    public class KsefCertificatesUsersUpdate
    {
        public int UserId { get; set; }

        public int? CertificateId { get; set; }
    }
}
