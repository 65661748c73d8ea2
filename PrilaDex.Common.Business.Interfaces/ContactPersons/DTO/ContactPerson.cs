namespace PrilaDex.Common.Business.Interfaces.ContactPersons.DTO
{
    /// <summary>
    /// A row of the contact persons card index: the person, the company it works for and its
    /// default phone and e-mail.
    /// </summary>
    public class ContactPerson
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string Surname { get; set; }

        public string CompanyName { get; set; }

        public string NIP { get; set; }

        public string PhoneNumber { get; set; }

        public string Email { get; set; }

        public int? ContractorId { get; set; }
    }

    /// <summary>
    /// The same row, read from the card index view that leaves out the persons of the GUK.
    /// </summary>
    public class ContactPersonWithoutGUK
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string Surname { get; set; }

        public string CompanyName { get; set; }

        public string NIP { get; set; }

        public string PhoneNumber { get; set; }

        public string Email { get; set; }

        public int? ContractorId { get; set; }
    }
}
