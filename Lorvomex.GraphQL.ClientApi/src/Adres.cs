using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Address of any party named on the invoice. The same type is reused for the transport route:
    /// WysylkaZ, WysylkaPrzez and WysylkaDo on TTransport. KodKraju is a nullable enum, while every
    /// other part is free text with no format checked in this type, including the postal code and
    /// the GLN.
    /// </summary>
    [Description("Dane adresowe podmiotów wyszczególnionych na fakturze")]
    public class Adres
    {
        /// <summary>
        /// Kod kraju
        /// </summary>
        [Description("Kod kraju")]
        public KodKraju? KodKraju { get; set; }

        /// <summary>
        /// Województwo
        /// </summary>
        [Description("Województwo")]
        public string Wojewodztwo { get; set; }

        /// <summary>
        /// Powiat
        /// </summary>
        [Description("Powiat")]
        public string Powiat { get; set; }

        /// <summary>
        /// Gmina
        /// </summary>
        [Description("Gmina")]
        public string Gmina { get; set; }

        /// <summary>
        /// Ulica
        /// </summary>
        [Description("Ulica")]
        public string Ulica { get; set; }

        /// <summary>
        /// Numer domu
        /// </summary>
        [Description("Numer domu")]
        public string NrDomu { get; set; }

        /// <summary>
        /// Numer lokalu
        /// </summary>
        [Description("Numer lokalu")]
        public string NrLokalu { get; set; }

        /// <summary>
        /// Miejscowość
        /// </summary>
        [Description("Miejscowość")]
        public string Miejscowosc { get; set; }

        /// <summary>
        /// Kod pocztowy
        /// </summary>
        [Description("Kod pocztowy")]
        public string KodPocztowy { get; set; }

        /// <summary>
        /// Poczta
        /// </summary>
        [Description("Poczta")]
        public string Poczta { get; set; }

        /// <summary>
        /// Globalny numer lokalizacyjny
        /// </summary>
        [Description("Globalny numer lokalizacyjny")]
        public string Gln { get; set; }
    }
}
