namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The operations service of the drop-down lists, registered by MetadataModule
    /// (DropDownUIDataOperationsService); nothing in the program calls a member of it, so it has none.
    /// </summary>
    public interface IDropDownOperationsService
    {
    }
}
