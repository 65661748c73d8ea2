using PrilaDex.Common.Business.Interfaces.ContactPersons.Enums;

namespace PrilaDex.Common.Business.Interfaces.ContactPersons.DTO
{
    /// <summary>
    /// One contact detail (phone, mobile, e-mail) of a contact person; IsDefault marks the one used
    /// first of its kind, DocumentTypes the documents an e-mail address receives.
    /// </summary>
    public class ContactDetails
    {
        public int Id { get; set; }

        public ContactDetailType Type { get; set; }

        public string Content { get; set; }

        public bool IsDefault { get; set; }

        public string DocumentTypes { get; set; }
    }
}
