/*
 * Maps payment forms to HM.PaymentForm, keyed by Id. Several column names differ from the property
 * names in case or wording.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class PaymentFormMap : EntityTypeConfiguration<PaymentForm>
    {
        public PaymentFormMap()
        {
            ToTable("PaymentForm", "HM");
            this.HasKey(c => c.Id);
            this.Property(c => c.Id).HasColumnName("id");
            this.Property(c => c.Name).HasColumnName("Name");
            this.Property(c => c.Client).HasColumnName("klient");
            this.Property(c => c.Active).HasColumnName("active");
            this.Property(c => c.RegistryType).HasColumnName("registryType");
            // Days is read from and written to the column named long, so the property and column
            // names must be matched here rather than by convention.
            this.Property(c => c.Days).HasColumnName("long");
        }
    }
}
