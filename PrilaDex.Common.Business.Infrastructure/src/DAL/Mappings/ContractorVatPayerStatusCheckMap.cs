/*
 * Maps ContractorVatPayerStatusCheck to table Common.TaxPayersWLChecks. Only the table is set, so
 * the key and columns follow EF Code First conventions.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Subjects.Interfaces.Contractors.DTO;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorVatPayerStatusCheckMap : EntityTypeConfiguration<ContractorVatPayerStatusCheck>
    {
        public ContractorVatPayerStatusCheckMap()
        {
            ToTable("TaxPayersWLChecks", "Common");
        }
    }
}
