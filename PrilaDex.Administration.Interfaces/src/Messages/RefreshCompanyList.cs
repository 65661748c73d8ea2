namespace PrilaDex.Administration.Interfaces.Messages
{
    /// <summary>
    /// Służy zdefiniowaniu komunikatu odświerzania listy firm.
    /// </summary>
    public class RefreshCompanyList
    {
        /// <summary>
        /// Właściwość służy do przekazywania do niej źródła, które chce odświerzyć listę firm.
        /// </summary>
        public object Model { get; private set; }

        /// <summary>
        /// The sender is passed as Model so a receiver can skip a refresh it started itself.
        /// </summary>
        public RefreshCompanyList(object model)
        {
            this.Model = model;
        }
    }
}
