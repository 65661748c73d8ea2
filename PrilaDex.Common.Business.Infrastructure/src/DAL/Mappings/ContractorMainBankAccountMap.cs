/*
 * Maps ContractorMainBankAccountDTO to Common.ContractorMainBankAccountView. No key or columns are
 * set, so EF Code First conventions decide them.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Subjects.Interfaces.Contractors.DTO;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorMainBankAccountMap : EntityTypeConfiguration<ContractorMainBankAccountDTO>
    {
        public ContractorMainBankAccountMap()
        {
            ToTable("ContractorMainBankAccountView", "Common");
        }
    }
}
