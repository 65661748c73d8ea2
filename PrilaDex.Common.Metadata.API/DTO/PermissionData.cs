namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Whether the user has a permission (by its coded id), with the name of its operation.
    /// </summary>
    public class PermissionData
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public bool Access { get; set; }
    }
}
