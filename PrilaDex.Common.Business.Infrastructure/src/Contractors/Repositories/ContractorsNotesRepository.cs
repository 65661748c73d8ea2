/*
 * Reads and writes a contractor's Note column in SSCommon.STContractors with parameterised raw
 * SQL. Each call uses its own TradeDbContext, and HasNote reuses GetElementNote, so it costs one
 * query.
 */
namespace PrilaDex.Common.Business.Infrastructure.Contractors.Repositories
{
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using Common.Business.Interfaces.Contractors.Repositiories;
    using DAL;

    public class ContractorsNotesRepository : IContractorsNotesRepository
    {
        public bool HasNote(int elementId)
        {
            return !string.IsNullOrEmpty(GetElementNote(elementId));
        }

        public string GetElementNote(int elementId)
        {
            using (var db = new TradeDbContext())
            {
                var sqlQuery = $@"SELECT [Note] FROM [SSCommon].[STContractors] AS ctr WHERE ctr.[Id] = @id";

                var idParam = new SqlParameter("@id", elementId);

                // An unknown id gives null from FirstOrDefault, so HasNote reports false just as
                // for an empty note.
                return db.Database.SqlQuery<string>(sqlQuery, idParam).FirstOrDefault();
            }
        }

        public void SaveElementNote(int elementId, string note)
        {
            using (var db = new TradeDbContext())
            {
                var sqlQuery =
                    $@"UPDATE [SSCommon].[STContractors] SET [Note] = @note WHERE [Id] = @id";

                var idParam = new SqlParameter("@id", elementId);
                // A null note is stored as an empty string. HasNote treats both the same, and an
                // unknown id updates no rows without error.
                var noteParam = new SqlParameter("@note", note ?? "");

                db.Database.ExecuteSqlCommand(sqlQuery, idParam, noteParam);
            }
        }
    }
}
