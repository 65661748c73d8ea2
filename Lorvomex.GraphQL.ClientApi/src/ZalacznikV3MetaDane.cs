namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Dane opisowe
    /// </summary>
    [Description("Dane opisowe")]
    public class ZalacznikV3MetaDane
    {
        /// <summary>
        /// Klucz
        /// </summary>
        [Description("Klucz")]
        public string Klucz { get; set; }

        /// <summary>
        /// Wartość
        /// </summary>
        [Description("Wartość")]
        public string Wartosc { get; set; }
    }
}
