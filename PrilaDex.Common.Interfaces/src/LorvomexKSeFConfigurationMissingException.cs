namespace PrilaDex.Common.Interfaces
{
    /// <summary>
    /// Nie skonfigurowano połączenia z Lorvomex KSeF
    /// </summary>
    public class LorvomexKSeFConfigurationMissingException : LorvomexCloudException
    {
        /// <summary>
        /// Fixed Polish message with no inner exception; thrown in place of a null configuration.
        /// </summary>
        public LorvomexKSeFConfigurationMissingException() : base("Nie skonfigurowano połączenia z Lorvomex KSeF", null)
        {
        }
    }
}
