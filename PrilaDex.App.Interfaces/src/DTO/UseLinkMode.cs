namespace PrilaDex.App.Interfaces.DTO
{
    /// <summary>
    /// Work mode for using link action in client.
    /// </summary>
    public enum UseLinkMode
    {
        /// <summary>
        /// Normal working mode
        /// </summary>
        Use,

        /// <summary>
        /// Alternative work mode like Postback
        /// </summary>
        Add
    }
}
