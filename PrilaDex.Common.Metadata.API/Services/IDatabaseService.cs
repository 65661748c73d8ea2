namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The database service that metadata DTOs expose to customization code (MetadataDTOWrapper.DatabaseService); no member of it is called in the project.
    /// </summary>
    public interface IDatabaseService
    {
    }
}
