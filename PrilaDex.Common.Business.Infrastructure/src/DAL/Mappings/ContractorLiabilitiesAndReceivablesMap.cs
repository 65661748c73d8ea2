/*
 * Maps each contractor's receivables and liabilities to table
 * HM.ContractorLiabilitiesAndReceivables.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorLiabilitiesAndReceivablesMap : EntityTypeConfiguration<ContractorLiabilitiesAndReceivables>
    {
        public ContractorLiabilitiesAndReceivablesMap()
        {
            ToTable("ContractorLiabilitiesAndReceivables", "HM");
            // ContractorId is the key, so a context can track at most one entity per contractor.
            // Attaching a second entity with the same ContractorId throws.
            HasKey(c => c.ContractorId);

            Property(c => c.ContractorId).HasColumnName("ContractorId");
            Property(c => c.Receivables).HasColumnName("Receivables");
            Property(c => c.Liabilities).HasColumnName("Liabilities");
        }
    }
}
