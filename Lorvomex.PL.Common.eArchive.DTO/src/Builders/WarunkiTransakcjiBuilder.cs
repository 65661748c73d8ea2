/*
 * Fluent builders for the transaction-terms section and its nested contract, order and transport
 * types, reached through the static using of WarunkiTransakcji. The contract and order builders
 * each produce one entry for the lists passed to WithUmowy and WithZamowienia. TTransportBuilder
 * fills a transport record whose carrier and three addresses come from other builders, and it
 * calls their Build at the moment each With method runs. Every Build returns the instance created
 * in the constructor, so later With calls still change an object already handed out.
 */
using System;
using System.Collections.Generic;
using static Lorvomex.PL.Common.eArchive.DTO.WarunkiTransakcji;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class WarunkiTransakcjiBuilder : IBuilder<WarunkiTransakcji>
    {
        private WarunkiTransakcji _warunkiTransakcji;

        public WarunkiTransakcjiBuilder()
        {
            _warunkiTransakcji = new WarunkiTransakcji();
        }

        /// <summary>
        /// The contract and order lists, like NrPartiiTowaru, are stored by reference without
        /// copying or null checks.
        /// </summary>
        public WarunkiTransakcjiBuilder WithUmowy(List<TUmowa> umowy)
        {
            _warunkiTransakcji.Umowy = umowy;
            return this;
        }

        public WarunkiTransakcjiBuilder WithZamowienia(List<TZamowienie> zamowienia)
        {
            _warunkiTransakcji.Zamowienia = zamowienia;
            return this;
        }

        public WarunkiTransakcjiBuilder WithNrPartiiTowaru(List<string> nrPartiiTowaru)
        {
            _warunkiTransakcji.NrPartiiTowaru = nrPartiiTowaru;
            return this;
        }

        public WarunkiTransakcjiBuilder WithWarunkiDostawy(string warunkiDostawy)
        {
            _warunkiTransakcji.WarunkiDostawy = warunkiDostawy;
            return this;
        }

        public WarunkiTransakcji Build()
        {
            return _warunkiTransakcji;
        }
    }

    public class TUmowaBuilder : IBuilder<TUmowa>
    {
        private TUmowa _tUmowa;

        public TUmowaBuilder()
        {
            _tUmowa = new TUmowa();
        }

        /// <summary>
        /// The contract date is non-nullable, so the builder offers no way back to an unset date
        /// once one is given.
        /// </summary>
        public TUmowaBuilder WithDataUmowy(DateTime dataUmowy)
        {
            _tUmowa.DataUmowy = dataUmowy;
            return this;
        }

        public TUmowaBuilder WithNrUmowy(string nrUmowy)
        {
            _tUmowa.NrUmowy = nrUmowy;
            return this;
        }

        public TUmowa Build()
        {
            return _tUmowa;
        }
    }

    public class TZamowienieBuilder : IBuilder<TZamowienie>
    {
        private TZamowienie _tZamowienie;

        public TZamowienieBuilder()
        {
            _tZamowienie = new TZamowienie();
        }

        public TZamowienieBuilder WithDataZamowienia(DateTime dataZamowienia)
        {
            _tZamowienie.DataZamowienia = dataZamowienia;
            return this;
        }

        public TZamowienieBuilder WithNrZamowienia(string nrZamowienia)
        {
            _tZamowienie.NrZamowienia = nrZamowienia;
            return this;
        }

        public TZamowienie Build()
        {
            return _tZamowienie;
        }
    }

    public class TTransportBuilder : IBuilder<TTransport>
    {
        private TTransport _tTransport;

        public TTransportBuilder()
        {
            _tTransport = new TTransport();
        }

        /// <summary>
        /// RodzajTransportu, TransportInny and OpisInnegoTransportu are independent; the builder
        /// does not clear one when another is set or check that a description accompanies
        /// TransportInny.
        /// </summary>
        public TTransportBuilder WithRodzajTransportu(RodzajTransportu rodzajTransportu)
        {
            _tTransport.RodzajTransportu = rodzajTransportu;
            return this;
        }

        public TTransportBuilder WithTransportInny(bool transportInny)
        {
            _tTransport.TransportInny = transportInny;
            return this;
        }

        public TTransportBuilder WithOpisInnegoTransportu(string opisInnegoTransportu)
        {
            _tTransport.OpisInnegoTransportu = opisInnegoTransportu;
            return this;
        }

        /// <summary>
        /// The carrier is the Podmiot instance returned by PodmiotBuilder.Build, so later With
        /// calls on that PodmiotBuilder still alter Przewoznik; a null builder throws
        /// NullReferenceException.
        /// </summary>
        public TTransportBuilder WithPrzewoznik(PodmiotBuilder przewoznikBuilder)
        {
            _tTransport.Przewoznik = przewoznikBuilder.Build();
            return this;
        }

        public TTransportBuilder WithNrZleceniaTransportu(string nrZleceniaTransportu)
        {
            _tTransport.NrZleceniaTransportu = nrZleceniaTransportu;
            return this;
        }

        /// <summary>
        /// OpisLadunku takes a Ladunek value directly, while LadunekInny and OpisInnegoLadunku are
        /// set separately; as with the transport kind, no consistency among them is enforced.
        /// </summary>
        public TTransportBuilder WithOpisLadunku(Ladunek opisLadunku)
        {
            _tTransport.OpisLadunku = opisLadunku;
            return this;
        }

        public TTransportBuilder WithJednostkaOpakowania(string jednostkaOpakowania)
        {
            _tTransport.JednostkaOpakowania = jednostkaOpakowania;
            return this;
        }

        public TTransportBuilder WithLadunekInny(bool ladunekInny)
        {
            _tTransport.LadunekInny = ladunekInny;
            return this;
        }

        public TTransportBuilder WithOpisInnegoLadunku(string opisInnegoLadunku)
        {
            _tTransport.OpisInnegoLadunku = opisInnegoLadunku;
            return this;
        }

        /// <summary>
        /// Start and end times are non-nullable and stored as passed; nothing checks that the end
        /// comes after the start.
        /// </summary>
        public TTransportBuilder WithDataGodzRozpTransportu(DateTime dataGodzRozpTransportu)
        {
            _tTransport.DataGodzRozpTransportu = dataGodzRozpTransportu;
            return this;
        }

        public TTransportBuilder WithDataGodzZakTransportu(DateTime dataGodzZakTransportu)
        {
            _tTransport.DataGodzZakTransportu = dataGodzZakTransportu;
            return this;
        }

        /// <summary>
        /// Each shipment address is taken from the AdresBuilder's Build at this call; passing one
        /// builder to several of these methods stores each Build result separately, and those
        /// results may be the same object.
        /// </summary>
        public TTransportBuilder WithWysylkaZ(AdresBuilder adresBuilder)
        {
            _tTransport.WysylkaZ = adresBuilder.Build();
            return this;
        }

        public TTransportBuilder WithWysylkaPrzez(AdresBuilder adresBuilder)
        {
            _tTransport.WysylkaPrzez = adresBuilder.Build();
            return this;
        }

        public TTransportBuilder WithWysylkaDo(AdresBuilder adresBuilder)
        {
            _tTransport.WysylkaDo = adresBuilder.Build();
            return this;
        }

        public TTransport Build()
        {
            return _tTransport;
        }
    }
}
