using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Dane adresowe firmy
    /// </summary>
    [Description("Dane adresowe firmy")]
    public class Address
    {
        /// <summary>
        /// Adres
        /// </summary>
        [Description("Adres")]
        public string AddressLine{ get; set; }

        /// <summary>
        /// Kod pocztowy
        /// </summary>
        [Description("Kod pocztowy")]
        public string ZipCode{ get; set; }

        /// <summary>
        /// Miasto
        /// </summary>
        [Description("Miasto")]
        public string City{ get; set; }

        /// <summary>
        /// Województwo
        /// </summary>
        [Description("Województwo")]
        public string State{ get; set; }

        /// <summary>
        /// Kraj
        /// </summary>
        [Description("Kraj")]
        public string Country{ get; set; }
    }
}
