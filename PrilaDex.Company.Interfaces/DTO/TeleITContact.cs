namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// The company's main telephone, fax, e-mail and web contact.
    /// </summary>
    public class TeleITContact
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Telephone1 { get; set; }

        public string Telephone2 { get; set; }

        public string Fax1 { get; set; }

        public string Fax2 { get; set; }

        public string Email { get; set; }

        public string WWW { get; set; }
    }
}
