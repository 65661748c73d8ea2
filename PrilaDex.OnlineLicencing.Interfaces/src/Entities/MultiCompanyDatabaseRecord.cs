using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Reprezentuje rekord w bazie danych multi-firmy
    /// </summary>
    public class MultiCompanyDatabaseRecord
    {
        /// <summary>
        /// Unikalna nazwa bazy danych (³¹cznie z identyfikatorem programu)
        /// </summary>
        public string UniqueName { get; set; }
        /// <summary>
        /// Nazwa firmy
        /// </summary>
        public string CompanyName { get; set; }
        /// <summary>
        /// Baza danych (¿eby tworzyæ oddzielne katalogi tu¿ przed utworzeniem pliku ini)
        /// </summary>
        public string DatabaseName { get; set; }
        /// <summary>
        /// Po³o¿enie katalogu z baz¹ danych (Local/Network/UNC)
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// Dotychczasowa wersja programu
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Joins the four text fields in fixed order with ", " and leaves Version out. Null fields
        /// give empty segments, e.g. "A, , C, D". A field containing a comma makes the text
        /// impossible to split back apart.
        /// </summary>
        public override string ToString()
        {
            return String.Join(", ", new[]
            {
                this.UniqueName,
                this.CompanyName,
                this.DatabaseName,
                this.Location
            });
        }
    }
}
