namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A metadata definition kept in the database: of a kind ("UIMetadata", "DataOperations",
    /// "DataMetadata") for a data name, either a full definition or an overlay merged over one.
    /// </summary>
    public class RIMetadata
    {
        public int Id { get; set; }

        public string Kind { get; set; }

        public string Name { get; set; }

        public string Metadata { get; set; }

        /// <summary>
        /// A full definition (of a data the program does not ship) rather than an overlay.
        /// </summary>
        public bool IsFull { get; set; }
    }
}
