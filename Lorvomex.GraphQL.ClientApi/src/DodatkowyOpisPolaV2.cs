namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Pola przeznaczone dla wykazywania dodatkowych danych na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów
    /// </summary>
    [Description("Pola przeznaczone dla wykazywania dodatkowych danych na fakturze, w tym wymaganych przepisami prawa, dla których nie przewidziano innych pól/elementów")]
    public class DodatkowyOpisPolaV2
    {
        /// <summary>
        /// Numer wiersza podany w polu NrWierszaFa lub NrWierszaZam, jeśli informacja odnosi się wyłącznie do danej pozycji faktury<br />Liczby naturalne większe od zera<br />Minimum exclusive value: 0.
        /// </summary>
        [Description("Numer wiersza podany w polu NrWierszaFa lub NrWierszaZam, jeśli informacja odnosi się wyłącznie do danej pozycji faktury.\r\nLiczby naturalne większe od zera.\r\nMinimum exclusive value: 0.")]
        public string NrWiersza { get; set; }

        /// <summary>
        /// Klucz<br />Typ znakowy ograniczony do 256 znaków<br />Minimum length: 1.<br />Maximum length: 256.
        /// </summary>
        [Description("Klucz.\r\nTyp znakowy ograniczony do 256 znaków.\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string Klucz { get; set; }

        /// <summary>
        /// Wartość<br />Typ znakowy ograniczony do 256 znaków<br />Minimum length: 1.<br />Maximum length: 256.
        /// </summary>
        [Description("Wartość.\r\nTyp znakowy ograniczony do 256 znaków.\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string Wartosc { get; set; }
    }
}
