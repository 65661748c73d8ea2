/*
 * Holds a flat row for a contact person: one Phone and one Email string in place of the full
 * record's collection of contact details.
 */
namespace PrilaDex.Common.Business.Interfaces.ContactPersons.DTO
{
    /// <summary>
    /// A contact person with its default phone and e-mail.
    /// </summary>
    public class ContractorContactPersonShort
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string SurName { get; set; }

        public string Role { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Tags and DocumentTypes are single strings, not lists.
        /// </summary>
        public string Tags { get; set; }

        public string DocumentTypes { get; set; }

        public bool IsActive { get; set; }
    }
}
