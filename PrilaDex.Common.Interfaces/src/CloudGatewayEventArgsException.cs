namespace PrilaDex.Common.Interfaces
{
    /// <summary>
    /// Niepoprawne parametry zdarzenia wysyłanego do Lorvomex Cloud
    /// </summary>
    public class CloudGatewayEventArgsException : LorvomexCloudException
    {
        /// <summary>
        /// Always passes a fixed Polish message and null as the inner exception, so callers cannot
        /// add details.
        /// </summary>
        public CloudGatewayEventArgsException() : base("Niepoprawne parametry zdarzenia wysyłanego do Lorvomex Cloud", null)
        {
        }
    }
}
