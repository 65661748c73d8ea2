namespace PrilaDex.Common.Metadata.Infrastructure.Repositories
{
    /// <summary>
    /// Registered by MetadataModule for IDatabaseChangesToXmlRepository; nothing in the program calls a
    /// member of it, so it has none.
    /// </summary>
    public interface IDatabaseChangesToXmlRepository
    {
    }

    public class DatabaseChangesToXmlRepository : IDatabaseChangesToXmlRepository
    {
    }
}
