using PrilaDex.Common.Business.Interfaces.ContactPersons.DTO;

namespace PrilaDex.Common.Business.Interfaces.ContactPersons.Extensions
{
    public static class ContractorContactPersonDTOExtensions
    {
        /// <summary>
        /// Clears the personal data of the contact person: names, role and address. Its contact
        /// details are removed by the caller.
        /// </summary>
        public static void Anonymize(this ContractorContactPersonDTO contact)
        {
            contact.FirstName = string.Empty;
            contact.SurName = string.Empty;
            contact.Role = string.Empty;
            contact.Street = string.Empty;
            contact.HouseNo = string.Empty;
            contact.ApartmentNo = string.Empty;
            contact.Place = string.Empty;
            contact.PostalCode = string.Empty;
            contact.Post = string.Empty;
            contact.Province = string.Empty;
            contact.Country = string.Empty;
        }
    }
}
