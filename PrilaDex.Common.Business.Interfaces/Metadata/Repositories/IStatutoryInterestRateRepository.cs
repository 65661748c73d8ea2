/*
 * Reads and updates the statutory interest rates kept for one subject of charging interest, and
 * removes rates by their ids alone, without naming a subject.
 */
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.ChargingInterest.Entity;
using PrilaDex.Common.Business.Interfaces.Settings.Enums;

namespace PrilaDex.Common.Business.Interfaces.Metadata.Repositories
{
    /// <summary>
    /// The statutory interest rates of one subject of charging interest.
    /// </summary>
    public interface IStatutoryInterestRateRepository
    {
        IEnumerable<StatutoryInterestRateEntity> GetStatutoryInterestRatetData(ChargingInterestSubject chargingInterestSubject);

        void UpdateStatutoryInterestRateData(ChargingInterestSubject chargingInterestSubject, List<StatutoryInterestRateEntity> interestRatesToUpdate);

        void RemoveStatutoryInterestRateData(List<int> ids);
    }
}
