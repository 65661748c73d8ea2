namespace PrilaDex.Administration.Interfaces.Messages
{
    /// <summary>
    /// Służy zdefiniowaniu komunikatu odświerzania listy firm.
    /// </summary>
    public class ReloadCompanyList
    {
        /// <summary>
        /// Message with no data that asks for the company list to be loaded again.
        /// </summary>
        public ReloadCompanyList()
        {
        }
    }
}
