/*
 * Maps CommonUserSetting to Common.UserSettings keyed by Id, capping App at 10 characters and the
 * key and name at 200.
 */
using PrilaDex.Common.Interfaces.Entities;
using System.Data.Entity.ModelConfiguration;

namespace PrilaDex.Common.SQL.DAL.Mappings
{
	/// <summary>
	/// Mapa dla UserSettings
	/// </summary>
	public class CommonUserSettingsMap : EntityTypeConfiguration<CommonUserSetting>
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public CommonUserSettingsMap()
		{
			this.ToTable("UserSettings", "Common");

			this.HasKey(e => e.Id);
			this.Property(e => e.App).HasMaxLength(10);
			// A nullable column, so a setting can exist without a user.
			this.Property(e => e.UserId).IsOptional();
			this.Property(e => e.SettingKey).HasMaxLength(200);
			this.Property(e => e.SettingName).HasMaxLength(200);
		}
	}
}
