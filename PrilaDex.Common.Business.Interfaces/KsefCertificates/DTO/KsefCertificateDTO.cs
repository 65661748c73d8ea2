using System;

namespace PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO
{
    /// <summary>
    /// A certificate for the national e-invoice system (KSeF): the certificate and its private
    /// key, which are kept encrypted in the database.
    /// </summary>
    public class KsefCertificateDTO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public string SerialNumber { get; set; }

        public byte[] CrtData { get; set; }

        public byte[] KeyData { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime? ValidTo { get; set; }
    }
}
