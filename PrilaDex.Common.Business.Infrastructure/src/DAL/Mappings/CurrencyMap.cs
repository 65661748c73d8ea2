/*
 * Maps currencies to table HM.Currency, keyed by Id.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class CurrencyMap : EntityTypeConfiguration<Currency>
    {
        public CurrencyMap()
        {
            ToTable("Currency", "HM");
            HasKey(c => c.Id);
            // The columns in this table are lower case (id, shortcut, name, isActive), so each
            // property is renamed explicitly instead of being left to convention.
            Property(c => c.Id).HasColumnName("id");
            Property(c => c.Shortcut).HasColumnName("shortcut");
            Property(c => c.Name).HasColumnName("name");
            Property(c => c.IsActive).HasColumnName("isActive");
        }
    }
}
