/*
 * Appends one SodCloudEventEntity per call, copying DocumentGuid, JsonEvent and TimeStamp from the
 * DTO and saving in its own CommonDbContext.
 */
using PrilaDex.Common.Business.Infrastructure.DAL.Entities;
using PrilaDex.Common.Business.Interfaces.SodCloud.DTO;
using PrilaDex.Common.Business.Interfaces.SodCloud.Repositories;
using System.Data.Entity;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    public class SodCloudEventRepository : ISodCloudEventRepository
    {
        public void AddSodCloudEvent(SodCloudEventDTO sodCloudEvent)
        {
            using (var dbContext = new CommonDbContext())
            {
                var newEntity = new SodCloudEventEntity
                {
                    DocumentGuid = sodCloudEvent.DocumentGuid,
                    JsonEvent = sodCloudEvent.JsonEvent,
                    TimeStamp = sodCloudEvent.TimeStamp
                };

                // Nothing is read back or deduplicated, so adding the same event twice inserts two
                // rows unless the database rejects it, and save errors propagate unwrapped.
                dbContext.Set<SodCloudEventEntity>().Add(newEntity);
                dbContext.SaveChanges();
            }
        }
    }
}
