/*
 * Maps GlobalSetting to Common.UserOperationsHistorySettings keyed by Key, so each key names at
 * most one row.
 */
using PrilaDex.Common.Interfaces.Entities;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
	public class UserOperationsHistorySettingsMap : EntityTypeConfiguration<GlobalSetting>
	{
		public UserOperationsHistorySettingsMap()
		{
			this.ToTable("UserOperationsHistorySettings", "Common");
			this.HasKey(f => f.Key);
		}
	}
}
