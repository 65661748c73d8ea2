/*
 * Returns the module status rows whose DataName equals the enum value's name and whose Status is
 * true.
 */
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CloudGatewayModuleStatusRepository : ICloudGatewayModuleStatusRepository
    {
        public List<CloudGatewayModuleStatusDTO> GetActiveDataType(CloudGatewayDataType dataType)
        {
            using (var dbContext = new CloudGatewayModuleStatusDbContext())
            {
                // The enum's name is compared as a string, so renaming an enum member stops
                // matching the rows stored under the old name.
                return dbContext.Set<CloudGatewayModuleStatusDTO>().Where(t => t.DataName == dataType.ToString() && t.Status == true).ToList();
            }
        }
    }
}
