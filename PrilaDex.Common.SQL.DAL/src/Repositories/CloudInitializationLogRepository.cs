/*
 * Adds cloud initialization log entries and reads them all or by data name. Each call uses a new
 * CloudGatewayDbContext.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
    public class CloudInitializationLogRepository : ICloudInitializationLogRepository
    {
        public void Create(Interfaces.Entities.CloudInitializationLog log)
        {
			using (var dbContext = new CloudGatewayDbContext())
			{
				dbContext.CloudInitializationLogs.Add(log);
				dbContext.SaveChanges();
			}
		}

		public IReadOnlyCollection<Interfaces.Entities.CloudInitializationLog> Read()
		{
			IReadOnlyCollection<Interfaces.Entities.CloudInitializationLog> result = null;
			using (var dbContext = new CloudGatewayDbContext())
			{				
				// AsNoTracking loads the rows without change tracking, and ToList materializes
				// them before the context is disposed.
				result = dbContext.CloudInitializationLogs.AsNoTracking().ToList();
			}
			return result;
		}

		public Interfaces.Entities.CloudInitializationLog Read(string dataName)
		{
			Interfaces.Entities.CloudInitializationLog result = null;
			using (var dbContext = new CloudGatewayDbContext())
			{
				// Returns the first entry with that data name, or null. Which row comes first
				// among duplicates is not defined, since no ordering is given.
				result = dbContext.CloudInitializationLogs.AsNoTracking().Where(l => l.DataName == dataName).FirstOrDefault();
			}
			return result;
		}
	}
}
