/*
 * Plain settable data for the company's postal address, with no checks of its own.
 */
namespace PrilaDex.Company.Interfaces.DTO
{
    /// <summary>
    /// The company's main postal address.
    /// </summary>
    public class Address
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Country { get; set; }

        public string CountryCode { get; set; }

        public string Province { get; set; }

        public string District { get; set; }

        public string Commune { get; set; }

        /// <summary>
        /// Printout headings show City in place of an empty Street or PostOffice.
        /// </summary>
        public string City { get; set; }

        public string Street { get; set; }

        public string HouseNo { get; set; }

        /// <summary>
        /// Printouts join it to HouseNo with a slash, or show it alone without HouseNo.
        /// </summary>
        public string ApartmentNo { get; set; }

        public string PostCode { get; set; }

        public string PostOffice { get; set; }

        public string PostOfficeBox { get; set; }
    }
}
