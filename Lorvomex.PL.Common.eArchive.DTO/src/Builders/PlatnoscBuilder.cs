/*
 * Fluent builders for a payment section and its three kinds of list entries: partial payments,
 * bank accounts and payment terms, which are nested types of Platnosc brought in by the static
 * using. Each entry builder fills one object and returns it from Build; the caller gathers those
 * objects into lists and passes them to the matching PlatnoscBuilder method. No builder checks
 * that fields agree, for example that Zaplacono and DataZaplaty, or PlatnoscInna and
 * OpisPlatnosci, are set together.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;
using static Lorvomex.PL.Common.eArchive.DTO.Platnosc;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class PlatnoscBuilder : IBuilder<Platnosc>
    {
        private Platnosc _platnosc;

        public PlatnoscBuilder()
        {
            _platnosc = new Platnosc();
        }

        public PlatnoscBuilder WithZaplacono(bool zaplacono)
        {
            _platnosc.Zaplacono = zaplacono;
            return this;
        }

        /// <summary>
        /// Nullable, so null removes a payment date set earlier on the same builder.
        /// </summary>
        public PlatnoscBuilder WithDataZaplaty(DateTime? dataZaplaty)
        {
            _platnosc.DataZaplaty = dataZaplaty;
            return this;
        }

        /// <summary>
        /// The form of payment is taken as a string and stored unchanged; this builder does not
        /// convert it to or from the FormaPlatnosci enum.
        /// </summary>
        public PlatnoscBuilder WithFormaPlatnosci(string formaPlatnosci)
        {
            _platnosc.FormaPlatnosci = formaPlatnosci;
            return this;
        }

        public PlatnoscBuilder WithPlatnoscInna(bool platnoscInna)
        {
            _platnosc.PlatnoscInna = platnoscInna;
            return this;
        }

        public PlatnoscBuilder WithOpisPlatnosci(string opisPlatnosci)
        {
            _platnosc.OpisPlatnosci = opisPlatnosci;
            return this;
        }

        /// <summary>
        /// Lists are stored by reference, so later changes the caller makes to them show in the
        /// built Platnosc.
        /// </summary>
        public PlatnoscBuilder WithZaplataCzesciowa(List<TZaplataCzesciowa> zaplataCzesciowa)
        {
            _platnosc.ZaplataCzesciowa = zaplataCzesciowa;
            return this;
        }

        public PlatnoscBuilder WithRachunekBankowy(List<TRachunekBankowy> rachunekBankowy)
        {
            _platnosc.RachunekBankowy = rachunekBankowy;
            return this;
        }

        public PlatnoscBuilder WithTerminPlatnosci(List<TTerminPlatnosci> terminPlatnosci)
        {
            _platnosc.TerminPlatnosci = terminPlatnosci;
            return this;
        }

        public Platnosc Build()
        {
            return _platnosc;
        }
    }

    public class TTerminPlatnosciBuilder : IBuilder<TTerminPlatnosci>
    {
        private TTerminPlatnosci _tTerminPlatnosci;

        public TTerminPlatnosciBuilder()
        {
            _tTerminPlatnosci = new TTerminPlatnosci();
        }

        /// <summary>
        /// Unlike DataZaplaty, the due date is non-nullable, so once set it cannot be cleared
        /// through this builder.
        /// </summary>
        public TTerminPlatnosciBuilder WithTerminPlatnosci(DateTime terminPlatnosci)
        {
            _tTerminPlatnosci.TerminPlatnosci = terminPlatnosci;
            return this;
        }

        public TTerminPlatnosciBuilder WithTerminPlatnosciOpis(string terminPlatnosciOpis)
        {
            _tTerminPlatnosci.TerminPlatnosciOpis = terminPlatnosciOpis;
            return this;
        }

        public TTerminPlatnosci Build()
        {
            return _tTerminPlatnosci;
        }
    }

    public class TRachunekBankowyBuilder : IBuilder<TRachunekBankowy>
    {
        private TRachunekBankowy _tRachunekBankowy;

        public TRachunekBankowyBuilder()
        {
            _tRachunekBankowy = new TRachunekBankowy();
        }

        /// <summary>
        /// NrRBPL and NrRBZagr are separate fields; both may be set, since neither setter clears
        /// the other.
        /// </summary>
        public TRachunekBankowyBuilder WithNrRBPL(string nrRBPL)
        {
            _tRachunekBankowy.NrRBPL = nrRBPL;
            return this;
        }

        public TRachunekBankowyBuilder WithNrRBZagr(string nrRBZagr)
        {
            _tRachunekBankowy.NrRBZagr = nrRBZagr;
            return this;
        }

        public TRachunekBankowyBuilder WithSWIFT(string sWIFT)
        {
            _tRachunekBankowy.SWIFT = sWIFT;
            return this;
        }

        public TRachunekBankowyBuilder WithNazwaBanku(string nazwaBanku)
        {
            _tRachunekBankowy.NazwaBanku = nazwaBanku;
            return this;
        }

        public TRachunekBankowy Build()
        {
            return _tRachunekBankowy;
        }
    }

    public class TZaplataCzesciowaBuilder : IBuilder<TZaplataCzesciowa>
    {
        private TZaplataCzesciowa _tZaplataCzesciowa;

        public TZaplataCzesciowaBuilder()
        {
            _tZaplataCzesciowa = new TZaplataCzesciowa();
        }

        public TZaplataCzesciowaBuilder WithData(DateTime data)
        {
            _tZaplataCzesciowa.Data = data;
            return this;
        }

        /// <summary>
        /// Kwota is one partial amount; the builder does not compare the sum of partial payments
        /// against any invoice total.
        /// </summary>
        public TZaplataCzesciowaBuilder WithKwota(decimal kwota)
        {
            _tZaplataCzesciowa.Kwota = kwota;
            return this;
        }

        public TZaplataCzesciowa Build()
        {
            return _tZaplataCzesciowa;
        }
    }
}
