/*
 * Fluent builders for an invoice header and for the key/value extra-description entries it holds.
 * Values pass straight through to one Naglowek created in the constructor, with no validation or
 * derived fields, and Build returns that instance itself. DodatkowyOpisTypeBuilder makes single
 * entries, which the caller collects into the list given to WithDodatkowyOpis.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class NaglowekBuilder : IBuilder<Naglowek>
    {
        private Naglowek _naglowek;

        public NaglowekBuilder()
        {
            _naglowek = new Naglowek();
        }

        public NaglowekBuilder WithRodzajFaktury(string rodzajFaktury)
        {
            _naglowek.RodzajFaktury = rodzajFaktury;
            return this;
        }

        public NaglowekBuilder WithDataWystawienia(DateTime dataWystawienia)
        {
            _naglowek.DataWystawienia = dataWystawienia;
            return this;
        }

        /// <summary>
        /// The parameter is nullable, so passing null clears a delivery date set earlier on this
        /// builder.
        /// </summary>
        public NaglowekBuilder WithDataDostawy(DateTime? dataDostawy)
        {
            _naglowek.DataDostawy = dataDostawy;
            return this;
        }

        public NaglowekBuilder WithKodWaluty(string kodWaluty)
        {
            _naglowek.KodWaluty = kodWaluty;
            return this;
        }

        public NaglowekBuilder WithMiejsceWystaw(string miejsceWystaw)
        {
            _naglowek.MiejsceWystaw = miejsceWystaw;
            return this;
        }

        public NaglowekBuilder WithNumer(string numer)
        {
            _naglowek.Numer = numer;
            return this;
        }

        /// <summary>
        /// The WZ list, like the other list arguments, is kept by reference rather than copied.
        /// </summary>
        public NaglowekBuilder WithWZ(List<string> wZ)
        {
            _naglowek.WZ = wZ;
            return this;
        }

        /// <summary>
        /// KwotaBrutto is stored as given; nothing here sums it from lines or VAT summaries, so the
        /// caller must keep it consistent.
        /// </summary>
        public NaglowekBuilder WithKwotaBrutto(decimal kwotaBrutto)
        {
            _naglowek.KwotaBrutto = kwotaBrutto;
            return this;
        }

        public NaglowekBuilder WithFP(bool fP)
        {
            _naglowek.FP = fP;
            return this;
        }

        public NaglowekBuilder WithTP(bool tP)
        {
            _naglowek.TP = tP;
            return this;
        }

        public NaglowekBuilder WithDodatkowyOpis(List<DodatkowyOpisType> dodatkowyOpis)
        {
            _naglowek.DodatkowyOpis = dodatkowyOpis;
            return this;
        }

        public NaglowekBuilder WithNrFaZaliczkowej(List<string> nrFaZaliczkowej)
        {
            _naglowek.NrFaZaliczkowej = nrFaZaliczkowej;
            return this;
        }

        public Naglowek Build()
        {
            return _naglowek;
        }
    }

    public class DodatkowyOpisTypeBuilder : IBuilder<DodatkowyOpisType>
    {
        private DodatkowyOpisType _dodatkowyOpisType;

        public DodatkowyOpisTypeBuilder()
        {
            _dodatkowyOpisType = new DodatkowyOpisType();
        }

        /// <summary>
        /// Key and Value are independent; nothing checks that either is set or that keys are unique
        /// within the list.
        /// </summary>
        public DodatkowyOpisTypeBuilder WithKey(string key)
        {
            _dodatkowyOpisType.Key = key;
            return this;
        }

        public DodatkowyOpisTypeBuilder WithValue(string value)
        {
            _dodatkowyOpisType.Value = value;
            return this;
        }

        public DodatkowyOpisType Build()
        {
            return _dodatkowyOpisType;
        }
    }
}
