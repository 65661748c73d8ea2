namespace PrilaDex.Common.Business.Interfaces.ContactPersons.Enums
{
    /// <summary>
    /// The kind of a contact detail of a contact person.
    /// </summary>
    public enum ContactDetailType
    {
        Phone,
        Mobile,
        Email
    }
}
