/*
 * Maps TelemetryTrackDTO to Common.TelemetryTrack with TelemetryKey, capped at 256 characters, as
 * primary key. TrackName may be null.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Interfaces.Entities;


namespace PrilaDex.Common.SQL.DAL.Mappings
{
	public class TelemetryTrackMap : EntityTypeConfiguration<TelemetryTrackDTO>
	{
		public TelemetryTrackMap()
		{
			this.ToTable("TelemetryTrack", "Common");
			this.HasKey(t => t.TelemetryKey);
			this.Property(t => t.TelemetryKey).HasMaxLength(256);
			this.Property(t => t.TrackName).HasMaxLength(128).IsOptional();
			this.Property(t => t.TrackType).HasMaxLength(15);
			this.Property(t => t.ModuleCode).HasMaxLength(10);
			this.Property(t => t.TrackDateTime);
			this.Property(t => t.Quantity);
		}
	}
}
