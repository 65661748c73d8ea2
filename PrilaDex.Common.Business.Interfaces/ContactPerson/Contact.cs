namespace PrilaDex.Common.Business.Interfaces.ContactPerson
{
    /// <summary>
    /// A contact person as the contractor's contacts list it.
    /// </summary>
    public abstract class Contact
    {
        public int Id { get; protected set; }

        public string FirstName { get; protected set; }

        public string SurName { get; protected set; }

        /// <summary>
        /// The login of the user who supervises the contact, if known.
        /// </summary>
        public string Supervisor { get; protected set; }
    }
}
