/*
 * Maps contractor catalog entries to table HM.ContractorCatalog, keyed by Id. ParentId is kept as
 * a plain column here, with no parent relationship configured.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorCatalogMap : EntityTypeConfiguration<ContractorCatalog>
    {
        public ContractorCatalogMap()
        {
            ToTable("ContractorCatalog", "HM");
            HasKey(c => c.Id);
            Property(c => c.ParentId).HasColumnName("ParentId");
            Property(c => c.Name).HasColumnName("Name");
        }
    }
}
