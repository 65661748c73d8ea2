using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Identification data for a taxpayer. The type allows both an NIP and a PESEL, and both a
    /// person's first name and surname and a full name. No field is enforced here, so whichever
    /// combination is set goes over the wire as given.
    /// </summary>
    [Description("Dane identyfikacyjne podatnika")]
    public class TDaneIdentyfikacyjne
    {
        /// <summary>
        /// Numer NIP
        /// </summary>
        [Description("Numer NIP")]
        public string Nip { get; set; }

        /// <summary>
        /// Numer PESEL
        /// </summary>
        [Description("Numer PESEL")]
        public string Pesel { get; set; }

        /// <summary>
        /// Pierwsze imię
        /// </summary>
        [Description("Pierwsze imię")]
        public string ImiePierwsze { get; set; }

        /// <summary>
        /// Nazwisko
        /// </summary>
        [Description("Nazwisko")]
        public string Nazwisko { get; set; }

        /// <summary>
        /// Pełna nazwa
        /// </summary>
        [Description("Pełna nazwa")]
        public string PelnaNazwa { get; set; }
    }
}
