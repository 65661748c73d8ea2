/*
 * Maps CloudGatewayEventBufferDTO to Common.CloudGatewayEventBuffer with Id as key; other columns
 * follow EF conventions.
 */
using System.Data.Entity.ModelConfiguration;

using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
	public class CloudGatewayEventBufferMap : EntityTypeConfiguration<CloudGatewayEventBufferDTO>
	{
		public CloudGatewayEventBufferMap()
		{
			this.ToTable("CloudGatewayEventBuffer", "Common");
			this.HasKey(t => t.Id);
		}
	}
}
