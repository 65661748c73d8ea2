/*
 * Maps price types to table HM.SellingPriceTypes, keyed by Id, with each column named explicitly.
 */
using PrilaDex.Common.Business.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class PriceTypeMap : EntityTypeConfiguration<PriceType>
    {
        public PriceTypeMap()
        {
            this.ToTable("SellingPriceTypes", "HM");
            this.HasKey(c => c.Id);
            this.Property(c => c.Id).HasColumnName("Id");
            this.Property(c => c.IsActive).HasColumnName("IsActive");
            this.Property(c => c.Name).HasColumnName("Name");
            this.Property(c => c.IsGross).HasColumnName("IsGross");
            this.Property(c => c.Symbol).HasColumnName("Symbol");
            // This is the only rename in this mapping: IsDefinedType is stored in column
            // DefinedType, while every other column matches its property name.
            this.Property(c => c.IsDefinedType).HasColumnName("DefinedType");
        }
    }
}
