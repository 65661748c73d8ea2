namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Status prawny podatnika
    /// </summary>
    [Description("Status prawny podatnika")]
    public class TStatusPodatnikaV2
    {
        /// <summary>
        /// Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie likwidacji
        /// </summary>
        [Description("Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie likwidacji")]
        public bool? WLikwidcji { get; set; }

        /// <summary>
        /// Faktura dokumentująca sprzedaż dokonywaną przez podatnika, który jest w trakcie postępowania restrukturyzacyjnego
        /// </summary>
        [Description("Faktura dokumentująca sprzedaż dokonywaną przez podatnika, który jest w trakcie postępowania restrukturyzacyjnego")]
        public bool? WPostepowaniuRestr { get; set; }

        /// <summary>
        /// Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie upadłości
        /// </summary>
        [Description("Faktura dokumentująca sprzedaż dokonywaną przez podatnika znajdującego się w stanie upadłości")]
        public bool? WUpdalosci { get; set; }

        /// <summary>
        /// Faktura dokumentująca sprzedaż dokonywaną przez przedsiębiorstwo w spadku
        /// </summary>
        [Description("Faktura dokumentująca sprzedaż dokonywaną przez przedsiębiorstwo w spadku")]
        public bool? WSpadku { get; set; }
    }
}
