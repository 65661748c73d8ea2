/*
 * Defines two Entity Framework mappings with identical column layouts in the Common schema:
 * ContactPerson reads ContactPersonsCardIndexView and ContactPersonWithoutGUK reads
 * ContactPersonsCardIndexViewWithoutGUK. Neither declares a key, so Entity Framework's convention
 * picks the Id property.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContactPersonMap : EntityTypeConfiguration<ContactPerson>
    {
        public ContactPersonMap()
        {
            ToTable("ContactPersonsCardIndexView", "Common");

            Property(x => x.Id).HasColumnName("Id");
            Property(x => x.FirstName).HasColumnName("FirstName");
            // Several property names differ from their columns: Surname reads SurName, CompanyName
            // reads Name, NIP reads Nip and PhoneNumber reads Phone.
            Property(x => x.Surname).HasColumnName("SurName");
            Property(x => x.CompanyName).HasColumnName("Name");
            Property(x => x.NIP).HasColumnName("Nip");
            Property(x => x.PhoneNumber).HasColumnName("Phone");
            Property(x => x.Email).HasColumnName("Email");
            Property(x => x.ContractorId).HasColumnName("ContractorId");
        }
    }

    public class ContactPersonWithoutGUKMap : EntityTypeConfiguration<ContactPersonWithoutGUK>
    {
        public ContactPersonWithoutGUKMap()
        {
            // The two property lists are kept separately, so a column rename in either view has to
            // be mirrored in the matching mapping.
            ToTable("ContactPersonsCardIndexViewWithoutGUK", "Common");

            Property(x => x.Id).HasColumnName("Id");
            Property(x => x.FirstName).HasColumnName("FirstName");
            Property(x => x.Surname).HasColumnName("SurName");
            Property(x => x.CompanyName).HasColumnName("Name");
            Property(x => x.NIP).HasColumnName("Nip");
            Property(x => x.PhoneNumber).HasColumnName("Phone");
            Property(x => x.Email).HasColumnName("Email");
            Property(x => x.ContractorId).HasColumnName("ContractorId");
        }
    }
}
