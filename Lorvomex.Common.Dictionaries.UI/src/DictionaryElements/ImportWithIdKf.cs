namespace Lorvomex.Common.Dictionaries.UI
{
    /// <summary>
    /// Format importu elementów, który może importować numery (pozycje i konta) elementów; gdy ich nie importuje,
    /// importowane elementy tracą pozycję i konto (DictionaryElementsMasterControl.ImportingElement).
    /// </summary>
    public interface ImportWithIdKf
    {
        /// <summary>
        /// Prawda, gdy import przenosi numery elementów.
        /// </summary>
        bool ImportIdFk { get; }
    }
}
