/*
 * Maps KsefCertificateDTO to Common.KsefCertificates, keeping the default column names and marking
 * which values may be null.
 */
using PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class KsefCertificatesMap : EntityTypeConfiguration<KsefCertificateDTO>
    {
        public KsefCertificatesMap()
        {
            ToTable("KsefCertificates", "Common");

            // Id gets no extra settings here; it is the key through EF's Id naming convention.
            Property(x => x.Id);
            Property(x => x.Name).IsRequired();
            Property(x => x.FileName).IsRequired();
            Property(x => x.SerialNumber).IsRequired();
            Property(x => x.CrtData).IsRequired();
            // Only KeyData and ValidTo may be null. For the required properties, EF validation
            // rejects a SaveChanges in which any of them is null.
            Property(x => x.KeyData).IsOptional();
            Property(x => x.ValidFrom).IsRequired();
            Property(x => x.ValidTo).IsOptional();

        }
    }
}
