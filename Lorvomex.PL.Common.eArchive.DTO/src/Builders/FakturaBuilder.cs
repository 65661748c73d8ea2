/*
 * Assembles a Faktura from the other builders. Each With method that takes a builder calls its
 * Build immediately and stores the result, while the three list-taking methods store the caller's
 * list reference directly. Every method returns this for chaining, and Build returns the single
 * Faktura created in the constructor, so a With call made after Build still changes the returned
 * invoice. Call order does not matter, except that a later call for the same part overwrites an
 * earlier one.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class FakturaBuilder : IBuilder<Faktura>
    {
        private Faktura _faktura;

        public FakturaBuilder()
        {
            _faktura = new Faktura();
        }

        /// <summary>
        /// Seller and buyer both use the PodmiotBuilder type. Passing the same builder to both
        /// would make them one shared object.
        /// </summary>
        public FakturaBuilder WithSprzedawca(PodmiotBuilder sprzedawcaBuilder)
        {
            _faktura.Sprzedawca = sprzedawcaBuilder.Build();
            return this;
        }

        public FakturaBuilder WithNabywca(PodmiotBuilder nabywcaBuilder)
        {
            _faktura.Nabywca = nabywcaBuilder.Build();
            return this;
        }

        /// <summary>
        /// The list is not copied, so adding to it afterwards also changes the invoice. A null
        /// argument is stored as null.
        /// </summary>
        public FakturaBuilder WithTrzeciPodmiot(List<TrzeciPodmiot> trzeciPodmiot)
        {
            _faktura.TrzeciPodmiot = trzeciPodmiot;
            return this;
        }

        public FakturaBuilder WithNaglowek(NaglowekBuilder naglowekBuilder)
        {
            _faktura.Naglowek = naglowekBuilder.Build();
            return this;
        }

        public FakturaBuilder WithAdnotacje(AdnotacjeBuilder adnotacjeBuilder)
        {
            _faktura.Adnotacje = adnotacjeBuilder.Build();
            return this;
        }

        public FakturaBuilder WithKorekta(KorektaBuilder korektaBuilder)
        {
            _faktura.Korekta = korektaBuilder.Build();
            return this;
        }

        public FakturaBuilder WithPodsumowanieVat(List<PodsumowanieVat> podsumowanieVat)
        {
            _faktura.PodsumowanieVat = podsumowanieVat;
            return this;
        }

        public FakturaBuilder WithWiersze(List<Wiersz> wiersze)
        {
            _faktura.Wiersze = wiersze;
            return this;
        }

        public FakturaBuilder WithRozliczenie(RozliczenieBuilder rozliczenieBuilder)
        {
            _faktura.Rozliczenie = rozliczenieBuilder.Build();
            return this;
        }

        public FakturaBuilder WithPlatnosc(PlatnoscBuilder platnoscBuilder)
        {
            _faktura.Platnosc = platnoscBuilder.Build();
            return this;
        }

        public FakturaBuilder WithWarunkiTransakcji(WarunkiTransakcjiBuilder warunkiTransakcjiBuilder)
        {
            _faktura.WarunkiTransakcji = warunkiTransakcjiBuilder.Build();
            return this;
        }

        public FakturaBuilder WithZamowienie(ZamowienieBuilder zamowienieBuilder)
        {
            _faktura.Zamowienie = zamowienieBuilder.Build();
            return this;
        }

        public FakturaBuilder WithStopka(StopkaBuilder stopkaBuilder)
        {
            _faktura.Stopka = stopkaBuilder.Build();
            return this;
        }

        public Faktura Build() => _faktura;
    }
}
