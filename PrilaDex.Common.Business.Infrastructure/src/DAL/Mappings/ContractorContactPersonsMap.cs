/*
 * Maps contact persons to table Common.ContactPersons, keyed by Id, and stores their address
 * properties in columns prefixed with Address_.
 */
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorContactPersonsMap : EntityTypeConfiguration<ContractorContactPersonDTO>
    {
        public ContractorContactPersonsMap()
        {
            ToTable("ContactPersons", "Common");

            HasKey(c => c.Id);

            // Each ContactDetails entry must belong to one contact person. Its foreign key exists
            // only in the details table, as column ContactId, with no matching property on either
            // class.
            HasMany(c => c.ContactDetails).WithRequired().Map(configuration => configuration.MapKey("ContactId"));

            Property(c => c.Street).HasColumnName("Address_Street");
            Property(c => c.HouseNo).HasColumnName("Address_HouseNo");
            Property(c => c.ApartmentNo).HasColumnName("Address_ApartmentNo");
            Property(c => c.Place).HasColumnName("Address_Place");
            Property(c => c.PostalCode).HasColumnName("Address_PostalCode");
            Property(c => c.Post).HasColumnName("Address_Post");
            Property(c => c.Province).HasColumnName("Address_Province");
            Property(c => c.Country).HasColumnName("Address_Country");

        }

    }
}
