namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Element zaliczka częściowa
    /// </summary>
    [Description("Element zaliczka częściowa")]
    public class ZaliczkaCzesciowaV2
    {
        /// <summary>
        /// Data otrzymania płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy
        /// <para>Data zdarzenia w okresie od 2006-01-01 do 2050-01-01<br />Minimum inclusive value: 2006-01-01.<br />Maximum inclusive value: 2050-01-01.</para>
        /// </summary>
        [Description("Data otrzymania płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy\r\nData zdarzenia w okresie od 2006-01-01 do 2050-01-01\r\nMinimum inclusive value: 2006-01-01.\r\nMaximum inclusive value: 2050-01-01.")]
        public DateTime? DataPlatnosci { get; set; }

        /// <summary>
        /// Kwota płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy, składająca się na kwotę w polu P_15. W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej<br />Wartość numeryczna 18 znaków max, w tym 2 znaki po przecinku<br />Total number of digits: 18.<br />Total number of digits in fraction: 2.<br />Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,2})?.
        /// </summary>
        [Description("Kwota płatności, o której mowa w art. 106b ust. 1 pkt 4 ustawy, składająca się na kwotę w polu P_15. W przypadku faktur korygujących korekta kwoty wynikającej z faktury korygowanej\r\nWartość numeryczna 18 znaków max, w tym 2 znaki po przecinku\r\nTotal number of digits: 18.\r\nTotal number of digits in fraction: 2.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,2})?.")]
        public decimal? KwotaPlatnosci { get; set; }

        /// <summary>
        /// Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w Dziale VI ustawy<br />Typ wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku<br />Total number of digits: 22.<br />Total number of digits in fraction: 6.<br />Pattern: -?([1-9]\d{0,15}|0)(\.\d{1,6})?.
        /// </summary>
        [Description("Kurs waluty stosowany do wyliczenia kwoty podatku w przypadkach, o których mowa w Dziale VI ustawy\r\nTyp wykorzystywany do określenia ilości. Wartość numeryczna 22 znaki max, w tym 6 po przecinku\r\nTotal number of digits: 22.\r\nTotal number of digits in fraction: 6.\r\nPattern: -?([1-9]\\d{0,15}|0)(\\.\\d{1,6})?.")]
        public decimal? KursWaluty { get; set; }
    }
}
