using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.Infrastructure.Services
{
    /// <summary>
    /// The database service the metadata DTOs hand to customization code
    /// (MetadataDTOWrapper.DatabaseService); the project calls no member of it.
    /// </summary>
    public class DatabaseService : IDatabaseService
    {
    }
}
