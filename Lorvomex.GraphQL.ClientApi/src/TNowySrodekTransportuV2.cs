using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Data for a new means of transport. The land vehicle, vessel and aircraft fields apply to
    /// art. 2 pkt 10 letters a, b and c respectively. Each string must be 1 to 256 characters when
    /// given, and that includes mileage, year and hours. NumerWierszaFaktury must name an invoice
    /// line number greater than zero.
    /// </summary>
    [Description("Środek trwały")]
    public class TNowySrodekTransportuV2
    {
        /// <summary>
        /// Należy podać datę dopuszczenia nowego środka do użytku
        /// </summary>
        [Description("Należy podać datę dopuszczenia nowego środka do użytku")]
        public DateTime? DataDopuszczenia { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - należy podać przebieg pojazdu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - należy podać przebieg pojazdu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string PojazdLadowyPrzebieg { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer VIN
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer VIN\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string PojazdLadowyNumerVin { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer nadwozia
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer nadwozia\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string PojazdLadowyNumerNadwozia { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer podwozia
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer podwozia\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string PojazdLadowyNumerPodwozia { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer ramy
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer ramy\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string PojazdLadowyNumerRamy { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać typ nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać typ nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string PojazdLadowyTyp { get; set; }

        /// <summary>
        /// Kolor nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Kolor nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string NowySrodekTransportuKolor { get; set; }

        /// <summary>
        /// Model nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Model nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string NowySrodekTransportuModel { get; set; }

        /// <summary>
        /// Marka nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Marka nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string NowySrodekTransportuMarka { get; set; }

        /// <summary>
        /// Numer rejestracyjny nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Numer rejestracyjny nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string NowySrodekTransportuNumerRejestracyjny { get; set; }

        /// <summary>
        /// Rok produkcji nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Rok produkcji nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string NowySrodekTransportuRokProdukcji { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string JednostkaPlywajacaLiczbaUzytychGodzinRoboczych { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b ustawy, można podać numer kadłuba nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b ustawy, można podać numer kadłuba nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string JednostkaPlywajacaNumerKadluba { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string StatekPowietrznyLiczbaUzytychGodzinRoboczych { get; set; }

        /// <summary>
        /// Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy, można podać numer fabryczny nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Typ znakowy ograniczony do 256 znaków
        /// </remarks>
        /// <remarks>
        /// Minimum length: 1.
        /// </remarks>
        /// <remarks>
        /// Maximum length: 256.
        /// </remarks>
        [Description("Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy, można podać numer fabryczny nowego środka transportu\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string StatekPowietrznyNumerFabryczny { get; set; }

        /// <summary>
        /// Numer wiersza faktury, w którym wykazano dostawę nowego środka transportu
        /// </summary>
        /// <remarks>
        /// Liczby naturalne większe od zera
        /// </remarks>
        /// <remarks>
        /// Minimum exclusive value: 0.
        /// </remarks>
        [Description("Numer wiersza faktury, w którym wykazano dostawę nowego środka transportu\r\nLiczby naturalne większe od zera\r\nMinimum exclusive value: 0.")]
        public string NumerWierszaFaktury { get; set; }
    }
}
