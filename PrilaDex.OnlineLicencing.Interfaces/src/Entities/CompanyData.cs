namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Company details. Address and User are separate objects that may be null, so check them
    /// before reading their fields.
    /// </summary>
    public class CompanyData
    {
        #region Properties

        /// <summary>
        /// Adres
        /// </summary>
        public Address Address { get; set; }

        /// <summary>
        /// Nazwa
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// NIP firmy
        /// </summary>
        public string NIP { get; set; }

        /// <summary>
        /// Informacje o u¿ytkowniku
        /// </summary>
        public User User { get; set; }
        #endregion
    }
}
