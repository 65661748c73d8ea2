/*
 * Maps CloudGatewayModuleStatusDTO to Common.CloudGatewayModuleStatus with Id as key; other
 * columns follow EF conventions.
 */
using System.Data.Entity.ModelConfiguration;

using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
	public class CloudGatewayModuleStatusMap : EntityTypeConfiguration<CloudGatewayModuleStatusDTO>
	{
		public CloudGatewayModuleStatusMap()
		{
			this.ToTable("CloudGatewayModuleStatus", "Common");
			this.HasKey(t => t.Id);
		}
	}
}
