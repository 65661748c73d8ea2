/*
 * Root invoice model implementing IFakturaDTO. It ties together the V3 parties, header,
 * annotations, correction, VAT summary, rows, settlement, payment, terms, order and footer.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class FakturaV3 : IFakturaDTO
    {
        public PodmiotV3 Sprzedawca { get; set; }

        public PodmiotV3 Nabywca { get; set; }

        public List<TrzeciPodmiotV3> TrzeciPodmiot { get; set; }

        public NaglowekV3 Naglowek { get; set; }

        public AdnotacjeV3 Adnotacje { get; set; }

        public KorektaV3 Korekta { get; set; }

        /// <summary>
        /// The VAT summary and row lists start as empty lists, so items can be added at once. Every
        /// other reference property, TrzeciPodmiot included, stays null until assigned.
        /// </summary>
        public List<Lorvomex.PL.Common.eArchive.DTO.FA3.PodsumowanieVatV3> PodsumowanieVat { get; set; } = new List<Lorvomex.PL.Common.eArchive.DTO.FA3.PodsumowanieVatV3>();

        public List<Lorvomex.PL.Common.eArchive.DTO.FA3.WierszV3> Wiersze { get; set; } = new List<Lorvomex.PL.Common.eArchive.DTO.FA3.WierszV3>();

        public RozliczenieV3 Rozliczenie { get; set; }

        public PlatnoscV3 Platnosc { get; set; }

        public WarunkiTransakcjiV3 WarunkiTransakcji { get; set; }

        public ZamowienieV3 Zamowienie { get; set; }

        public StopkaV3 Stopka { get; set; }
    }
}
