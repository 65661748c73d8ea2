/*
 * Fluent builders for a correction record and for the entries that describe each corrected
 * invoice. Each builder creates one target object in its constructor. Every With method writes one
 * property onto that object and returns the builder for chaining. Build hands back that same
 * object rather than a copy, so a With call made after Build still changes the object already
 * returned, and calling Build twice yields the same reference.
 */
using System;
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;
using static Lorvomex.PL.Common.eArchive.DTO.Korekta;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class KorektaBuilder : IBuilder<Korekta>
    {
        /// <summary>
        /// Single instance that every With call writes to; it is never replaced, so one builder
        /// yields one Korekta.
        /// </summary>
        private Korekta _korekta;

        public KorektaBuilder()
        {
            _korekta = new Korekta();
        }

        public KorektaBuilder WithPrzyczynaKorekty(string przyczynaKorekty)
        {
            _korekta.PrzyczynaKorekty = przyczynaKorekty;
            return this;
        }

        public KorektaBuilder WithTypKorekty(string typKorekty)
        {
            _korekta.TypKorekty = typKorekty;
            return this;
        }

        /// <summary>
        /// The list is stored by reference, so items the caller adds to it later appear in the
        /// built record.
        /// </summary>
        public KorektaBuilder WithFaKorygowana(List<DaneFaKorygowanej> faKorygowana)
        {
            _korekta.FaKorygowana = faKorygowana;
            return this;
        }

        public KorektaBuilder WithOkresFaKorygowanej(string okresFaKorygowanej)
        {
            _korekta.OkresFaKorygowanej = okresFaKorygowanej;
            return this;
        }

        public KorektaBuilder WithNrFaKorygowany(string nrFaKorygowany)
        {
            _korekta.NrFaKorygowany = nrFaKorygowany;
            return this;
        }

        /// <summary>
        /// The seller is built at this call, not at Build. Since PodmiotBuilder.Build returns its
        /// own instance, later With calls on that builder still alter this Sprzedawca, and a null
        /// builder throws NullReferenceException.
        /// </summary>
        public KorektaBuilder WithSprzedawca(PodmiotBuilder builder)
        {
            _korekta.Sprzedawca = builder.Build();
            return this;
        }

        public KorektaBuilder WithNabywca(PodmiotBuilder builder)
        {
            _korekta.Nabywca = builder.Build();
            return this;
        }

        public Korekta Build()
        {
            return _korekta;
        }
    }

    public class DaneFaKorygowanejBuilder : IBuilder<DaneFaKorygowanej>
    {
        private DaneFaKorygowanej _daneFaKorygowanej;

        public DaneFaKorygowanejBuilder()
        {
            _daneFaKorygowanej = new DaneFaKorygowanej();
        }

        public DaneFaKorygowanejBuilder WithDataWystFaKorygowanej(DateTime dataWystFaKorygowanej)
        {
            _daneFaKorygowanej.DataWystFaKorygowanej = dataWystFaKorygowanej;
            return this;
        }

        public DaneFaKorygowanejBuilder WithNrFaKorygowanej(string nrFaKorygowanej)
        {
            _daneFaKorygowanej.NrFaKorygowanej = nrFaKorygowanej;
            return this;
        }

        public DaneFaKorygowanejBuilder WithNrKSeFFaKorygowanej(string nrKSeFFaKorygowanej)
        {
            _daneFaKorygowanej.NrKSeFFaKorygowanej = nrKSeFFaKorygowanej;
            return this;
        }

        public DaneFaKorygowanej Build()
        {
            return _daneFaKorygowanej;
        }
    }
}
