/*
 * Maps statutory interest rates to Common.StatutoryInterestRate. No HasKey is given, so Id is the
 * key by convention.
 */
using System.Data.Entity.ModelConfiguration;
using PrilaDex.Common.Business.Interfaces.ChargingInterest.Entity;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Mappings
{
    public class StatutoryInterestRateMap: EntityTypeConfiguration<StatutoryInterestRateEntity>
    {
        public StatutoryInterestRateMap()
        {
            ToTable("StatutoryInterestRate", "Common");
            Property(c => c.Id).HasColumnName("Id");
            // HasPrecision(8, 4) means decimal(8,4), with four digits on each side of the point.
            // For example, 11.5 is stored as 11.5000, and values above 9999.9999 do not fit.
            Property(c => c.Yearly).HasColumnName("Yearly").HasPrecision(8, 4);
            Property(c => c.Daily).HasColumnName("Daily").HasPrecision(8, 4);
            Property(c => c.InterestPeriodType).HasColumnName("InterestPeriodType");
            Property(c => c.InterestSubject).HasColumnName("InterestSubject");
        }
    }
}
