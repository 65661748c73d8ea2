namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Postal and contact data for a company. Every field is an optional string with no format
    /// checks, so PostCode, Phone and Fax are kept exactly as entered, including spaces or leading
    /// zeros.
    /// </summary>
    public class Address
    {
        #region Properties

        /// <summary>
        /// Numer mieszkania
        /// </summary>
        public string ApartmentNo { get; set; }

        /// <summary>
        /// Miasto
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Adres poczty elektronicznej
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Numer faksu
        /// </summary>
        public string Fax { get; set; }


        /// <summary>
        /// Numer domu
        /// </summary>
        public string HouseNo { get; set; }

        /// <summary>
        /// Numer telefonu
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Kod pocztowy
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// Województwo
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// Ulica
        /// </summary>
        public string Street { get; set; }

        #endregion
    }
}
