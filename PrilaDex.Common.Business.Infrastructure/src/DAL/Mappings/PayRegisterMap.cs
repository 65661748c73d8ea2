/*
 * Maps pay registers to HM.Registry, keyed by Id. Properties whose columns differ are renamed:
 * IsActive to Active, PaymentFormId to IdPaymentForm, IsVatRegister to VatRegister.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class PayRegisterMap : EntityTypeConfiguration<PayRegister>
    {
        public PayRegisterMap()
        {
            this.ToTable("Registry", "HM");
            this.HasKey(c => c.Id);
            this.Property(c => c.Id).HasColumnName("Id");
            this.Property(c => c.Name).HasColumnName("Name");
            this.Property(c => c.Code).HasColumnName("Code");
            this.Property(c => c.IsActive).HasColumnName("Active");
            this.Property(c => c.RegistryType).HasColumnName("RegistryType");
            // A register need not have a payment form, so IdPaymentForm may hold null. Only the
            // scalar id is mapped, with no navigation to PaymentForm.
            this.Property(c => c.PaymentFormId).HasColumnName("IdPaymentForm").IsOptional();
            this.Property(c => c.IsVatRegister).HasColumnName("VatRegister");
        }
    }
}
