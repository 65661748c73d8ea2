/*
 * Reads a buffered cloud gateway event by id and inserts new ones. Each call uses its own
 * short-lived DbContext.
 */
using System.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CloudGatewayEventBufferRepository : ICloudGatewayEventBufferRepository
    {
        public CloudGatewayEventBufferDTO GetEventById(int id)
        {
            using (var dbContext = new CloudGatewayEventBufferDbContext())
            {
                // Returns null when no event has the given id.
                return dbContext.Set<CloudGatewayEventBufferDTO>().Where(t => t.Id == id).FirstOrDefault();
            }
        }

        public CloudGatewayEventBufferDTO SaveEventToBuffer(CloudGatewayEventBufferDTO cloudGatewayEventBufferDTO)
        {
            using (var dbContext = new CloudGatewayEventBufferDbContext())
            {
                dbContext.Set<CloudGatewayEventBufferDTO>().Add(cloudGatewayEventBufferDTO);
                dbContext.SaveChanges();

                // After SaveChanges, the returned DTO is the same instance that was passed in.
                return cloudGatewayEventBufferDTO;
            }
        }
    }    
}
