/*
 * Maps CloudToDesktopUser to the CloudToDesktopUsers table in the Common schema, and requires both
 * the cloud email and the desktop login to be non-null.
 */
namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    using System.Data.Entity.ModelConfiguration;
    using Interfaces.CloudToDesktopUsers.DTO;

    public class CloudToDesktopUsersMap : EntityTypeConfiguration<CloudToDesktopUser>
    {
        public CloudToDesktopUsersMap()
        {
            this.ToTable("CloudToDesktopUsers", "Common");
            this.Property(x => x.Id);

            this.Property(x => x.CloudUserEmail).IsRequired();
            this.Property(x => x.DesktopUserLogin).IsRequired();
        }
    }
}
