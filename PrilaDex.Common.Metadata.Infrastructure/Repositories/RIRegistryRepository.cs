/*
 * Reads the rows of Common.RIRegistry into RIRegistry objects ordered by Id, opening a fresh
 * BaseDbContext for each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.SQL.DAL;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The registry of RI entries of the company database (table Common.RIRegistry).
    /// </summary>
    public class RIRegistryRepository : IRIRegistryRepository
    {
        public IList<RIRegistry> ReadRIRegistry(bool activeOnly = false)
        {
            using (var db = new BaseDbContext())
            {
                // With activeOnly false, "@activeOnly = 0" holds for every row, so all rows come
                // back; with true, only rows with Active = 1 remain.
                return db.Database.SqlQuery<RIRegistry>(
                    "SELECT Id, Name, Active FROM Common.RIRegistry WHERE @activeOnly = 0 OR Active = 1 ORDER BY Id",
                    RIMetadataRepository.Parameter("@activeOnly", SqlDbType.Bit, activeOnly)).ToList();
            }
        }
    }
}
