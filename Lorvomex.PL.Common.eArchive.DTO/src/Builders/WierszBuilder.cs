/*
 * Fluent builder for one invoice line that stores each identifier, quantity, price and tax value
 * exactly as passed onto a Wiersz created in the constructor. Most numeric setters take nullable
 * decimals, so null clears a value set earlier. No value is derived from another: WartoscNetto is
 * not computed from Ilosc and CenaNetto, so Ilosc 2, CenaNetto 10.00 and WartoscNetto 25.00 are
 * all accepted as given.
 */
using System;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class WierszBuilder : IBuilder<Wiersz>
    {
        private Wiersz _wiersz;

        public WierszBuilder()
        {
            _wiersz = new Wiersz();
        }

        public WierszBuilder WithUnikalnyNumer(string unikalnyNumer)
        {
            _wiersz.UnikalnyNumer = unikalnyNumer;
            return this;
        }

        public WierszBuilder WithDataDostawy(DateTime? dataDostawy)
        {
            _wiersz.DataDostawy = dataDostawy;
            return this;
        }

        public WierszBuilder WithNazwa(string nazwa)
        {
            _wiersz.Nazwa = nazwa;
            return this;
        }

        public WierszBuilder WithGTIN(string gTIN)
        {
            _wiersz.GTIN = gTIN;
            return this;
        }

        public WierszBuilder WithPKWIU(string pKWIU)
        {
            _wiersz.PKWIU = pKWIU;
            return this;
        }

        public WierszBuilder WithCN(string cN)
        {
            _wiersz.CN = cN;
            return this;
        }

        public WierszBuilder WithPKOB(string pKOB)
        {
            _wiersz.PKOB = pKOB;
            return this;
        }

        /// <summary>
        /// GTU, like the other code fields here, is a free string with no format check.
        /// </summary>
        public WierszBuilder WithGTU(string gTU)
        {
            _wiersz.GTU = gTU;
            return this;
        }

        public WierszBuilder WithDodatkoweInfo(string dodatkoweInfo)
        {
            _wiersz.DodatkoweInfo = dodatkoweInfo;
            return this;
        }

        public WierszBuilder WithJM(string jM)
        {
            _wiersz.JM = jM;
            return this;
        }

        public WierszBuilder WithIlosc(decimal? ilosc)
        {
            _wiersz.Ilosc = ilosc;
            return this;
        }

        public WierszBuilder WithCenaNetto(decimal? cenaNetto)
        {
            _wiersz.CenaNetto = cenaNetto;
            return this;
        }

        public WierszBuilder WithCenaBrutto(decimal? cenaBrutto)
        {
            _wiersz.CenaBrutto = cenaBrutto;
            return this;
        }

        /// <summary>
        /// KwotaOpustu is stored alone; it is not subtracted from any price or value here.
        /// </summary>
        public WierszBuilder WithKwotaOpustu(decimal? kwotaOpustu)
        {
            _wiersz.KwotaOpustu = kwotaOpustu;
            return this;
        }

        public WierszBuilder WithWartoscNetto(decimal? wartoscNetto)
        {
            _wiersz.WartoscNetto = wartoscNetto;
            return this;
        }

        public WierszBuilder WithWartoscBrutto(decimal? wartoscBrutto)
        {
            _wiersz.WartoscBrutto = wartoscBrutto;
            return this;
        }

        /// <summary>
        /// The tax rate is a string while StawkaOSS is a nullable decimal; the two are set by
        /// separate methods and neither affects the other.
        /// </summary>
        public WierszBuilder WithStawkaPodatku(string stawkaPodatku)
        {
            _wiersz.StawkaPodatku = stawkaPodatku;
            return this;
        }

        /// <summary>
        /// ProceduraVat is a nullable enum and Procedura a separate string; setting one does not
        /// set or clear the other.
        /// </summary>
        public WierszBuilder WithProceduraVat(ProceduraVat? proceduraVat)
        {
            _wiersz.ProceduraVat = proceduraVat;
            return this;
        }

        public WierszBuilder WithKwotaAkcyzy(decimal? kwotaAkcyzy)
        {
            _wiersz.KwotaAkcyzy = kwotaAkcyzy;
            return this;
        }

        /// <summary>
        /// KursWaluty is stored per line and is not applied to any amount by this builder.
        /// </summary>
        public WierszBuilder WithKursWaluty(decimal? kursWaluty)
        {
            _wiersz.KursWaluty = kursWaluty;
            return this;
        }

        public WierszBuilder WithProcedura(string procedura)
        {
            _wiersz.Procedura = procedura;
            return this;
        }

        public WierszBuilder WithStawkaOSS(decimal? stawkaOSS)
        {
            _wiersz.StawkaOSS = stawkaOSS;
            return this;
        }

        public Wiersz Build()
        {
            return _wiersz;
        }
    }
}
