using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Legal status flags for the seller. Each flag is a separate nullable bool, so the type itself
    /// does not stop more than one flag being set, and null means the status is not stated. The
    /// property names are part of the serialized contract, so renaming one changes the field name
    /// sent to the API.
    /// </summary>
    [Description("Status prawny podatnika")]
    public class TStatusPodatnika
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
