/*
 * Maps ContractorBankAccountWhiteListCheck to the BankAccountsWLChecks table in the Common schema,
 * leaving keys and column names to Entity Framework conventions.
 */
using PrilaDex.Subjects.Interfaces.Contractors.DTO;
using System.ComponentModel.DataAnnotations.Schema;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorBankAccountWhiteListCheckMap : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<ContractorBankAccountWhiteListCheck>
    {
        public ContractorBankAccountWhiteListCheckMap()
        {
            ToTable("BankAccountsWLChecks", "Common");
        }
    }
}
