using System.Collections.Generic;

namespace PrilaDex.Common.Business.Interfaces.ContactPersons.DTO
{
    /// <summary>
    /// A contact person with the address, the contractor it belongs to (if any), the user who
    /// supervises it and its contact details.
    /// </summary>
    public class ContractorContactPersonDTO
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string SurName { get; set; }

        public string Role { get; set; }

        public string Tags { get; set; }

        public bool IsActive { get; set; }

        public int? ContractorId { get; set; }

        public int SupervisorId { get; set; }

        public string Street { get; set; }

        public string HouseNo { get; set; }

        public string ApartmentNo { get; set; }

        public string Place { get; set; }

        public string PostalCode { get; set; }

        public string Post { get; set; }

        public string Province { get; set; }

        public string Country { get; set; }

        public ICollection<ContactDetails> ContactDetails { get; set; }
    }
}
