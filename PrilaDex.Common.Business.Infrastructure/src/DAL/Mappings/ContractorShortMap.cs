/*
 * Maps the short contractor form to Common.ContractorShortView, naming each column explicitly.
 */
using PrilaDex.Subjects.Interfaces.Contractors.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class ContractorShortMap : EntityTypeConfiguration<ContractorShortDTO>
    {
        public ContractorShortMap()
        {
            // No HasKey is given, so EF's naming convention makes the Id property the key.
            ToTable("ContractorShortView", "Common");
            Property(x => x.Id).HasColumnName("Id");
            Property(x => x.Shortcut).HasColumnName("Shortcut");
            Property(x => x.Name).HasColumnName("Name");
            Property(x => x.NIP).HasColumnName("NIP");
            Property(x => x.Position).HasColumnName("Position");
            Property(x => x.Place).HasColumnName("Place");
            // The property and column names differ here: IsActive reads and writes column Active.
            Property(x => x.IsActive).HasColumnName("Active");
        }
    }
}
