/*
 * Fluent builders for a settlement section holding lists of deductions and charges, whose item
 * types are nested in Rozliczenie and reached through the static using. ObciazenieBuilder and
 * OdliczenieBuilder each fill one item with an amount and a reason, and the caller gathers those
 * items into the lists given to RozliczenieBuilder. No totals are computed from either list.
 */
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;
using static Lorvomex.PL.Common.eArchive.DTO.Rozliczenie;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class RozliczenieBuilder : IBuilder<Rozliczenie>
    {
        private Rozliczenie _rozliczenie;

        public RozliczenieBuilder()
        {
            _rozliczenie = new Rozliczenie();
        }

        /// <summary>
        /// Stored by reference; passing null replaces a list set earlier.
        /// </summary>
        public RozliczenieBuilder WithOdliczenia(List<Odliczenie> odliczenia)
        {
            _rozliczenie.Odliczenia = odliczenia;
            return this;
        }

        public RozliczenieBuilder WithObciazenia(List<Obciazenie> obciazenia)
        {
            _rozliczenie.Obciazenia = obciazenia;
            return this;
        }

        public Rozliczenie Build()
        {
            return _rozliczenie;
        }
    }

    public class ObciazenieBuilder : IBuilder<Obciazenie>
    {
        private Obciazenie _obciazenie;

        public ObciazenieBuilder()
        {
            _obciazenie = new Obciazenie();
        }

        /// <summary>
        /// The amount is stored as passed, with no sign or range check, so negative values reach
        /// the built item unchanged.
        /// </summary>
        public ObciazenieBuilder WithKwotaObciazenia(decimal kwotaObciazenia)
        {
            _obciazenie.KwotaObciazenia = kwotaObciazenia;
            return this;
        }

        public ObciazenieBuilder WithPowodObciazenia(string powodObciazenia)
        {
            _obciazenie.PowodObciazenia = powodObciazenia;
            return this;
        }

        public Obciazenie Build()
        {
            return _obciazenie;
        }
    }

    public class OdliczenieBuilder : IBuilder<Odliczenie>
    {
        private Odliczenie _odliczenie;

        public OdliczenieBuilder()
        {
            _odliczenie = new Odliczenie();
        }

        public OdliczenieBuilder WithKwotaOdliczenia(decimal kwotaOdliczenia)
        {
            _odliczenie.KwotaOdliczenia = kwotaOdliczenia;
            return this;
        }

        public OdliczenieBuilder WithPowodOdliczenia(string powodOdliczenia)
        {
            _odliczenie.PowodOdliczenia = powodOdliczenia;
            return this;
        }

        public Odliczenie Build()
        {
            return _odliczenie;
        }
    }
}
