using System.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.SQL.DAL;

namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// Runs the stored procedure an operation names (its "Procedure" parameter, with the other
    /// parameters as SQL parameters, as IGenericCRUDParamsService builds the call) in the current
    /// company database and returns the XML it gives. SQL Server hands a FOR XML result in pieces,
    /// one per row, so the rows are joined.
    /// </summary>
    public class GenericCRUDByXMLRepository : IGenericCRUDByXMLRepository
    {
        private readonly IGenericCRUDParamsService paramsService;

        public GenericCRUDByXMLRepository(IGenericCRUDParamsService paramsService)
        {
            this.paramsService = paramsService;
        }

        public string New(string dataXPath, RepositoryParam[] repositoryParams)
        {
            return Execute(repositoryParams);
        }

        public string Read(string dataXPath, RepositoryParam[] repositoryParams)
        {
            return Execute(repositoryParams);
        }

        public string Update(string dataXPath, RepositoryParam[] repositoryParams)
        {
            return Execute(repositoryParams);
        }

        private string Execute(RepositoryParam[] repositoryParams)
        {
            var (command, parameters) = paramsService.GetSqlParams(repositoryParams);

            using (var db = new BaseDbContext())
            {
                return string.Concat(db.Database.SqlQuery<string>(command, parameters.Cast<object>().ToArray()).ToList());
            }
        }
    }
}
