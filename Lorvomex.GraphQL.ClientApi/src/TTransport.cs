using System;
using Lorvomex.GraphQL.ClientApi;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Transport event linked to the invoice. TransportInny and OpisInnegoTransportu cover a kind
    /// of transport outside the RodzajTransportu values. LadunekInny and OpisInnegoLadunku do the
    /// same for Ladunek. The start and end fields are DateTime values that carry a time as well as
    /// a date. The route uses the same Adres type as the parties on the invoice.
    /// </summary>
    [Description("Zdarzenie transportowe do faktury")]
    public class TTransport
    {
        /// <summary>
        /// Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów
        /// </summary>
        [Description("Rodzaj zastosowanego transportu w przypadku dokonanej dostawy towarów")]
        public RodzajTransportu? RodzajTransportu { get; set; }

        /// <summary>
        /// Inny rodzaj transportu
        /// </summary>
        [Description("Inny rodzaj transportu")]
        public bool? TransportInny { get; set; }

        /// <summary>
        /// Opis innego rodzaju transportu
        /// </summary>
        [Description("Opis innego rodzaju transportu")]
        public string OpisInnegoTransportu { get; set; }

        /// <summary>
        /// Podmiot realizujący zdarzenie transportowe
        /// </summary>
        [Description("Podmiot realizujący zdarzenie transportowe")]
        public Podmiot Przewoznik { get; set; }

        /// <summary>
        /// Numer zlecenia transportu
        /// </summary>
        [Description("Numer zlecenia transportu")]
        public string NrZleceniaTransportu { get; set; }

        /// <summary>
        /// Opis ładunku
        /// </summary>
        [Description("Opis ładunku")]
        public Ladunek? OpisLadunku { get; set; }

        /// <summary>
        /// Jednostka opakowania
        /// </summary>
        [Description("Jednostka opakowania")]
        public string JednostkaOpakowania { get; set; }

        /// <summary>
        /// Inny rodzaj ładunku
        /// </summary>
        [Description("Inny rodzaj ładunku")]
        public bool? LadunekInny { get; set; }

        /// <summary>
        /// Opis innego rodzaju ładunku
        /// </summary>
        [Description("Opis innego rodzaju ładunku")]
        public string OpisInnegoLadunku { get; set; }

        /// <summary>
        /// Data i godzina rozpoczęcia transportu
        /// </summary>
        [Description("Data i godzina rozpoczęcia transportu")]
        public DateTime? DataGodzRozpTransportu { get; set; }

        /// <summary>
        /// Data i godzina zakończenia transportu
        /// </summary>
        [Description("Data i godzina zakończenia transportu")]
        public DateTime? DataGodzZakTransportu { get; set; }

        /// <summary>
        /// Wysyłka towaru z lokalizacji
        /// </summary>
        [Description("Wysyłka towaru z lokalizacji")]
        public Adres WysylkaZ { get; set; }

        /// <summary>
        /// Wysyłka towaru przez lokalizację
        /// </summary>
        [Description("Wysyłka towaru przez lokalizację")]
        public Adres WysylkaPrzez { get; set; }

        /// <summary>
        /// Wysyłka towaru do lokalizacji
        /// </summary>
        [Description("Wysyłka towaru do lokalizacji")]
        public Adres WysylkaDo { get; set; }
    }
}
