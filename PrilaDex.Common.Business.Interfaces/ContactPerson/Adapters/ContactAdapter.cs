using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;

namespace PrilaDex.Common.Business.Interfaces.ContactPerson.Adapters
{
    /// <summary>
    /// A contact read from a contact person record and the login of its supervisor.
    /// </summary>
    public class ContactAdapter : Contact
    {
        public ContactAdapter(ContractorContactPersonDTO contact)
            : this(contact, null)
        {
        }

        public ContactAdapter(ContractorContactPersonDTO contact, string supervisor)
        {
            Id = contact.Id;
            FirstName = contact.FirstName;
            SurName = contact.SurName;
            Supervisor = supervisor;
        }
    }
}
