/*
 * Fluent builder for one VAT summary entry. WithStawkaPodatku1 sets StawkaPodatku, and the rate
 * stays a string while the amounts are decimals. Nothing derives KwotaVat from WartoscNetto and
 * the rate; each amount is stored as passed.
 */
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class PodsumowanieVatBuilder : IBuilder<PodsumowanieVat>
    {
        private PodsumowanieVat _podsumowanieVat;

        public PodsumowanieVatBuilder()
        {
            _podsumowanieVat = new PodsumowanieVat();
        }

        public PodsumowanieVatBuilder WithStawkaPodatku1(string stawkaPodatku)
        {
            _podsumowanieVat.StawkaPodatku = stawkaPodatku;
            return this;
        }

        public PodsumowanieVatBuilder WithWartoscNetto(decimal wartoscNetto)
        {
            _podsumowanieVat.WartoscNetto = wartoscNetto;
            return this;
        }

        public PodsumowanieVatBuilder WithKwotaVat(decimal kwotaVat)
        {
            _podsumowanieVat.KwotaVat = kwotaVat;
            return this;
        }

        /// <summary>
        /// KwotaVatKurs is a separate amount from KwotaVat; setting one leaves the other untouched.
        /// </summary>
        public PodsumowanieVatBuilder WithKwotaVatKurs(decimal kwotaVatKurs)
        {
            _podsumowanieVat.KwotaVatKurs = kwotaVatKurs;
            return this;
        }

        public PodsumowanieVat Build()
        {
            return _podsumowanieVat;
        }
    }
}
