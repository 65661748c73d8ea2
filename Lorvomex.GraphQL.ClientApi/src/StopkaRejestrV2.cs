namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Element Rejestr
    /// </summary>
    [Description("Element Rejestr")]
    public class StopkaRejestrV2
    {
        /// <summary>
        /// Pełna nazwa
        /// </summary>
        [Description("Pełna nazwa")]
        public string PelnaNazwa { get; set; }

        /// <summary>
        /// Numer Krajowego Rejestru Sądowego
        /// </summary>
        [Description("Numer Krajowego Rejestru Sądowego")]
        public string Krs { get; set; }

        /// <summary>
        /// REGON
        /// </summary>
        [Description("REGON")]
        public string Regon { get; set; }

        /// <summary>
        /// Numer w Bazie Danych o Odpadach
        /// </summary>
        [Description("Numer w Bazie Danych o Odpadach")]
        public string Bdo { get; set; }
    }
}
