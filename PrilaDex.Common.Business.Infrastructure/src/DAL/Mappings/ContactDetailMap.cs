/*
 * Maps ContactDetails to the ContactDetails table in the Common schema with Id as key, leaving
 * column names to Entity Framework conventions.
 */
using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContactDetailMap : EntityTypeConfiguration<ContactDetails>
    {
        public ContactDetailMap()
        {
            ToTable("ContactDetails", "Common");

            HasKey(c => c.Id);
        }
    }
}
