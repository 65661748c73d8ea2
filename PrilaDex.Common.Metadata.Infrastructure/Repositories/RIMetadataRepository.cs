using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.SQL.DAL;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// The RI metadata of the company database (table Common.RIMetadata): for a kind of definition
    /// ("DataMetadata", "UIMetadata", "DataOperations", "ImageMappings") and a data name, the user's
    /// overlays merged over the shipped definition (IsFull = 0, in the order they were made) and
    /// full definitions that stand for data the program does not ship (IsFull = 1).
    /// </summary>
    public class RIMetadataRepository : IRIMetadataRepository
    {
        private const string SelectColumns = "SELECT Id, Kind, Name, Metadata, IsFull FROM Common.RIMetadata ";

        public IList<RIMetadata> ReadRIMetadata(string kind, string name)
        {
            using (var db = new BaseDbContext())
            {
                return db.Database.SqlQuery<RIMetadata>(SelectColumns + "WHERE Kind = @kind AND Name = @name AND IsFull = 0 ORDER BY Id",
                    Parameter("@kind", SqlDbType.NVarChar, kind), Parameter("@name", SqlDbType.NVarChar, name)).ToList();
            }
        }

        public RIMetadata ReadFullRIMetadata(string kind, string name)
        {
            using (var db = new BaseDbContext())
            {
                return db.Database.SqlQuery<RIMetadata>(SelectColumns + "WHERE Kind = @kind AND Name = @name AND IsFull = 1 ORDER BY Id DESC",
                    Parameter("@kind", SqlDbType.NVarChar, kind), Parameter("@name", SqlDbType.NVarChar, name)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Inserts the definition; its Id is set to the one the database gave it.
        /// </summary>
        public void CreateRIMetadata(RIMetadata riMetadata)
        {
            using (var db = new BaseDbContext())
            {
                riMetadata.Id = db.Database.SqlQuery<int>(
                    "INSERT INTO Common.RIMetadata (Kind, Name, Metadata, IsFull) VALUES (@kind, @name, @metadata, @isFull); SELECT CAST(SCOPE_IDENTITY() AS int)",
                    Parameters(riMetadata)).Single();
            }
        }

        public void UpdateRIMetadata(RIMetadata riMetadata)
        {
            using (var db = new BaseDbContext())
            {
                db.Database.ExecuteSqlCommand(
                    "UPDATE Common.RIMetadata SET Kind = @kind, Name = @name, Metadata = @metadata, IsFull = @isFull WHERE Id = @id",
                    Parameters(riMetadata).Concat(new[] { Parameter("@id", SqlDbType.Int, riMetadata.Id) }).ToArray());
            }
        }

        public void DeleteRIMetadata(int metadataId)
        {
            using (var db = new BaseDbContext())
            {
                db.Database.ExecuteSqlCommand("DELETE FROM Common.RIMetadata WHERE Id = @id", Parameter("@id", SqlDbType.Int, metadataId));
            }
        }

        private static object[] Parameters(RIMetadata riMetadata)
        {
            return new object[]
            {
                Parameter("@kind", SqlDbType.NVarChar, riMetadata.Kind),
                Parameter("@name", SqlDbType.NVarChar, riMetadata.Name),
                Parameter("@metadata", SqlDbType.NVarChar, riMetadata.Metadata),
                Parameter("@isFull", SqlDbType.Bit, riMetadata.IsFull),
            };
        }

        internal static SqlParameter Parameter(string name, SqlDbType type, object value)
        {
            return new SqlParameter(name, type) { Value = value ?? System.DBNull.Value };
        }
    }
}
