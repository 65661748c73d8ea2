namespace PrilaDex.Common.Metadata.API.Enums
{
    /// <summary>
    /// Which data a form sends with an operation: none, the whole document, only the changed
    /// elements, or the changed elements marked with their change status.
    /// </summary>
    public enum DataTransferMode
    {
        None,
        Regular,
        Full,
        Changed,
        Tracking,
    }
}
