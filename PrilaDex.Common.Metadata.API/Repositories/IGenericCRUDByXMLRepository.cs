using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Repositories
{
    /// <summary>
    /// Reads and writes data as XML through the stored procedures named by the operation
    /// parameters.
    /// </summary>
    public interface IGenericCRUDByXMLRepository
    {
        string New(string dataXPath, RepositoryParam[] repositoryParams);
        string Read(string dataXPath, RepositoryParam[] repositoryParams);
        string Update(string dataXPath, RepositoryParam[] repositoryParams);
    }
}
