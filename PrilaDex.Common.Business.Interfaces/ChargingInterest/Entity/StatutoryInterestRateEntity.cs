namespace PrilaDex.Common.Business.Interfaces.ChargingInterest.Entity
{
    /// <summary>
    /// A statutory interest rate, yearly and daily, of one period type, for one subject of
    /// charging interest.
    /// </summary>
    public class StatutoryInterestRateEntity
    {
        public int Id { get; set; }

        public decimal Yearly { get; set; }

        public decimal Daily { get; set; }

        public short InterestPeriodType { get; set; }

        public short InterestSubject { get; set; }
    }
}
