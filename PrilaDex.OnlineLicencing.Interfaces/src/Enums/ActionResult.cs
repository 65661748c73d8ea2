namespace PrilaDex.OnlineLicencing.Interfaces.Enums
{
    /// <summary>
    /// Wynik operacji rejestracji.
    /// </summary>
    public enum ActionResult
    {
        /// <summary>
        /// Operacja nie została zakończona.
        /// </summary>
        None = 0,

        /// <summary>
        /// Operacja zakończona powodzeniem.
        /// </summary>
        Success,

        /// <summary>
        /// Operacja anulowana przez użytkownika.
        /// </summary>
        Cancel,

        /// <summary>
        /// Operacja zakończona z ostrzeżeniem.
        /// </summary>
        Warning,

        /// <summary>
        /// Operacja przerwana.
        /// </summary>
        Break,

        /// <summary>
        /// Operacja zakończona błędem.
        /// </summary>
        Error,

        /// <summary>
        /// Zmiany zostały zaakceptowane (operacja zakończona powodzeniem).
        /// </summary>
        ChangesAccepted = Success,

        /// <summary>
        /// Wyjście bez zmian (operacja anulowana).
        /// </summary>
        Quit = Cancel
    }
}
