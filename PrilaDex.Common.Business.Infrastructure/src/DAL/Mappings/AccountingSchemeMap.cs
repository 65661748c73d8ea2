/*
 * Configures how Entity Framework maps the AccountingScheme DTO onto the AccountingScheme table in
 * the HM schema, keyed by AccountingSchemeId, with one explicitly named column per property.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class AccountingSchemeMap : EntityTypeConfiguration<AccountingScheme>
    {
        public AccountingSchemeMap()
        {
            // Primary Key
            this.HasKey(c => c.AccountingSchemeId);

            // Table & Column Mappings
            this.ToTable("AccountingScheme", "HM");
            this.Property(c => c.AccountingSchemeId).HasColumnName("AccountingSchemeId");
            this.Property(c => c.AccountingPattern).HasColumnName("AccountingPattern");
            this.Property(c => c.DocumentType).HasColumnName("DocumentType");
            this.Property(c => c.DocumentTypeId).HasColumnName("DocumentTypeId");
            // IsActive is stored in a column named Active, so queries that filter on IsActive
            // translate to that column.
            this.Property(c => c.IsActive).HasColumnName("Active");
            this.Property(c => c.Name).HasColumnName("Name");
        }
    }
}
