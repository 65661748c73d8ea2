namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Element transport
    /// </summary>
    [Description("Element transport")]
    public class TTransportV2
    {
        /// <summary>
        /// Podmiot realizujący zdarzenie transportowe
        /// </summary>
        [Description("Podmiot realizujący zdarzenie transportowe")]
        public PodmiotV2 Przewoznik { get; set; }

        /// <summary>
        /// Wysyłka towaru z loklalizacji
        /// </summary>
        [Description("Wysyłka towaru z loklalizacji")]
        public AdresV2 WysylkaZ { get; set; }

        /// <summary>
        /// Wysyłka towaru przez lokalizację
        /// </summary>
        [Description("Wysyłka towaru przez lokalizację")]
        public ICollection<AdresV2> WysylkaPrzez { get; set; }

        /// <summary>
        /// Wysyłka towaru do lokalizacji
        /// </summary>
        [Description("Wysyłka towaru do lokalizacji")]
        public AdresV2 WysylkaDo { get; set; }

        /// <summary>
        /// Rodzaj zastosowanego transportu, w przypadku dokonanej dostawy towarów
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
    }
}
