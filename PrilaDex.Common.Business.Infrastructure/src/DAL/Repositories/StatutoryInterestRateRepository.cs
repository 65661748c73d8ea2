/*
 * Reads, upserts and deletes statutory interest rate rows for one ChargingInterestSubject, which
 * is stored as its short value in InterestSubject. Each method uses a new TradeDbContext.
 */
using PrilaDex.Common.Business.Interfaces.ChargingInterest.Entity;
using PrilaDex.Common.Business.Interfaces.Metadata.Repositories;
using PrilaDex.Common.Business.Interfaces.Settings.Enums;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    public class StatutoryInterestRateRepository : IStatutoryInterestRateRepository
    {
        public IEnumerable<StatutoryInterestRateEntity> GetStatutoryInterestRatetData(ChargingInterestSubject chargingInterestSubject) 
        {
            using (var dbContext = new TradeDbContext())
            {
                // Rows are filtered on InterestSubject equal to the enum's short value, so rates
                // for other subjects are never returned; with no match the result is an empty
                // list.
                var interestRates = dbContext.Set<StatutoryInterestRateEntity>().Select(i => i).Where(x => x.InterestSubject.Equals((short)chargingInterestSubject)).ToList();
                if (interestRates != null)
                {
                    return interestRates;
                }
                else
                {
                    return new List<StatutoryInterestRateEntity>();
                }
            }
        }

        public void UpdateStatutoryInterestRateData(ChargingInterestSubject chargingInterestSubject, List<StatutoryInterestRateEntity> interestRatesToUpdate)
        {
            using (var dbContext = new TradeDbContext())
            {
                if(interestRatesToUpdate != null)
                {
                    foreach(var item in interestRatesToUpdate)
                    {
                        // An Id of 0 marks a new row, which is stamped with the given subject and
                        // inserted. Any other Id loads the stored row with Find and copies the
                        // item's values over it, so an existing row takes whatever InterestSubject
                        // the item carries instead of being restamped.
                        if (item.Id == 0)
                        {
                            item.InterestSubject = (short)chargingInterestSubject;
                            dbContext.Set<StatutoryInterestRateEntity>().Add(item);
                        }
                        else
                        {
                            var editedRow = dbContext.Set<StatutoryInterestRateEntity>().Find(item.Id);
                            dbContext.Entry(editedRow).CurrentValues.SetValues(item);
                        }

                        // SaveChanges runs once per item, so each row is committed separately and
                        // an exception midway leaves earlier items saved. A null list does
                        // nothing.
                        dbContext.SaveChanges();
                    }
                }
            }
        }

        public void RemoveStatutoryInterestRateData(List<int> ids)
        {
            using (var dbContext = new TradeDbContext())
            {
                if (ids != null)
                {
                    foreach(var id in ids)
                    {
                        // Each id is found and deleted with its own SaveChanges, so earlier
                        // deletions stay committed if a later one throws; a null list does
                        // nothing.
                        var entityToRemove = dbContext.Set<StatutoryInterestRateEntity>().Find(id);
                        dbContext.Set<StatutoryInterestRateEntity>().Remove(entityToRemove);
                        dbContext.SaveChanges();
                    }
                }
            }
        }
    }
}
