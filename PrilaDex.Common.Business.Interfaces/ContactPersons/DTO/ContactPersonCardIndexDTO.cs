namespace PrilaDex.Common.Business.Interfaces.ContactPersons.DTO
{
    /// <summary>
    /// A record of the contact persons card index (the records its tags are set on).
    /// </summary>
    public class ContactPersonCardIndexDTO
    {
        public int Id { get; set; }
    }
}
