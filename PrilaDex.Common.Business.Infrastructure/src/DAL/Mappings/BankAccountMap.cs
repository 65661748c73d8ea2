/*
 * Maps the BankAccount DTO onto the STAccounts table in the SSCommon schema, keyed by Id, and
 * persists only the active flag, account number, SWIFT/BIC code and account name.
 */
using PrilaDex.Common.Metadata.API.DTO.Company;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class BankAccountMap : EntityTypeConfiguration<BankAccount>
    {
        public BankAccountMap()
        {
            // Primary Key
            this.HasKey(c => c.Id);

            // Table & Column Mappings
            this.ToTable("STAccounts", "SSCommon");
            this.Property(c => c.Id).HasColumnName("Id");
            this.Property(c => c.IsActive).HasColumnName("Active");
            // Description, IsElectronic, BankName and IsDefault are left out of the model, so
            // values set on them are never saved and loaded rows never fill them.
            this.Ignore(c => c.Description);
            this.Ignore(c => c.IsElectronic);
            this.Ignore(c => c.BankName);
            this.Property(c => c.AccountNo).HasColumnName("AccountNo");
            this.Property(c => c.Swift_Bic).HasColumnName("SWIFT_BIC");
            this.Property(c => c.AccountName).HasColumnName("AccountName");
            this.Ignore(c => c.IsDefault);
        }
    }
}
