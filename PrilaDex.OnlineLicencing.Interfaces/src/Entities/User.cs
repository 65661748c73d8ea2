namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Contact person of a company. Name holds the first name and Surname the last. All fields are
    /// optional strings.
    /// </summary>
    public class User
    {
        #region Properties

        /// <summary>
        /// Adres e-mail u¿ytkownika
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Numer faksu u¿ytkownika
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Imiê u¿ytkownika
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Numer telefonu u¿ytkownika
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Nazwisko u¿ytkownika
        /// </summary>
        public string Surname { get; set; }
        #endregion
    }
}
