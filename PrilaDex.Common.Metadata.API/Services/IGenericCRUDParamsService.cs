/*
 * Turns operation arguments into repository parameters, then turns those into a string paired with
 * SqlParameter values for SqlClient.
 */
using System.Data.SqlClient;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    public interface IGenericCRUDParamsService
    {
        RepositoryParam[] GetParams(ExecuteOperationArgs operationArgs, OperationParam[] operationParams = null);
        (string, SqlParameter[]) GetSqlParams(RepositoryParam[] repositoryParams);
    }
}
