/*
 * Fluent builder for an invoice footer holding free-text lines plus PelnaNazwa, KRS, REGON and BDO
 * strings, all stored as given without format checks. Build returns the instance created in the
 * constructor.
 */
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class StopkaBuilder : IBuilder<Stopka>
    {
        private Stopka _stopka;

        public StopkaBuilder()
        {
            _stopka = new Stopka();
        }

        /// <summary>
        /// The list is kept by reference, so later additions by the caller appear in the footer.
        /// </summary>
        public StopkaBuilder WithInformacje(List<string> informacje)
        {
            _stopka.Informacje = informacje;
            return this;
        }

        public StopkaBuilder WithPelnaNazwa(string pelnaNazwa)
        {
            _stopka.PelnaNazwa = pelnaNazwa;
            return this;
        }

        public StopkaBuilder WithKRS(string kRS)
        {
            _stopka.KRS = kRS;
            return this;
        }

        public StopkaBuilder WithREGON(string rEGON)
        {
            _stopka.REGON = rEGON;
            return this;
        }

        public StopkaBuilder WithBDO(string bDO)
        {
            _stopka.BDO = bDO;
            return this;
        }

        public Stopka Build()
        {
            return _stopka;
        }
    }
}
