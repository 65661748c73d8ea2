/*
 * Maps CommonImportSchemes to Common.ImportSchemes keyed by Id. The listed properties get no extra
 * facets, so EF defaults apply.
 */
using PrilaDex.Common.Interfaces.Entities;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
	public class CommonImportSchemesMap : EntityTypeConfiguration<CommonImportSchemes>
	{
		public CommonImportSchemesMap()
		{
			this.ToTable("ImportSchemes", "Common");
			this.HasKey(e => e.Id);
			this.Property(e => e.UserId);
			this.Property(e => e.SchemeType);
			this.Property(e => e.SchemeName);
			this.Property(e => e.Xml);
		}
	}
}
