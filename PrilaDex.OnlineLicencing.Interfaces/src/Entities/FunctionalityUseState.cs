namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Stan użycia funkcjonalności modułu.
    /// Nazwy ToMuchUsage, NoRights, NotFound i Valid są synonimami stanów Exceeded, NotAllowed, Unavailable i Used,
    /// a NotUsed - stanu Unknown, tak jak używa ich kod wywołujący.
    /// </summary>
    public enum FunctionalityUseState
    {
        /// <summary>
        /// Stan nieznany - funkcjonalność nie jest używana.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Funkcjonalność jest używana.
        /// </summary>
        Used,

        /// <summary>
        /// Brak licencji albo funkcjonalności w licencji, albo funkcjonalność jest wyłączona.
        /// </summary>
        Unavailable,

        /// <summary>
        /// Minął termin ważności funkcjonalności.
        /// </summary>
        Expired,

        /// <summary>
        /// Brak praw do funkcjonalności.
        /// </summary>
        NotAllowed,

        /// <summary>
        /// Przekroczono limit użytkowników funkcjonalności.
        /// </summary>
        Exceeded,

        /// <summary>
        /// Błąd przy próbie użycia funkcjonalności.
        /// </summary>
        Error,

        /// <summary>
        /// Funkcjonalność nie jest używana.
        /// </summary>
        NotUsed = Unknown,

        /// <summary>
        /// Funkcjonalność jest używana.
        /// </summary>
        Valid = Used,

        /// <summary>
        /// Brak licencji dla funkcjonalności.
        /// </summary>
        NotFound = Unavailable,

        /// <summary>
        /// Brak praw do funkcjonalności.
        /// </summary>
        NoRights = NotAllowed,

        /// <summary>
        /// Przekroczono limit użytkowników funkcjonalności.
        /// </summary>
        ToMuchUsage = Exceeded
    }
}
