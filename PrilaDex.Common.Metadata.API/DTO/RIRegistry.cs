namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// An entry of the metadata registry kept in the database.
    /// </summary>
    public class RIRegistry
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }
    }
}
