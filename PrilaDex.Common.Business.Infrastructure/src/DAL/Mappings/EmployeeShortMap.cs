/*
 * Maps the short employee form to Common.EmployeeShortView with explicit column names. With no
 * HasKey, the Id property becomes the key by convention.
 */
using PrilaDex.Common.Business.Interfaces.Employees.DTO;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class EmployeeShortMap : EntityTypeConfiguration<EmployeeShortDTO>
    {
        public EmployeeShortMap()
        {
            ToTable("EmployeeShortView", "Common");
            Property(x => x.Id).HasColumnName("Id");
            Property(x => x.Shortcut).HasColumnName("Shortcut");
            Property(x => x.Name).HasColumnName("Name");
            Property(x => x.Pesel).HasColumnName("Pesel");
            Property(x => x.Position).HasColumnName("Position");
            // IsActive is stored in column Active, not in a column named after the property.
            Property(x => x.IsActive).HasColumnName("Active");
        }
    }
}
