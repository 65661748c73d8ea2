/*
 * Fluent builder for Adres. The constructor creates one Adres, and each With method assigns one
 * string property as given, including null or empty values, with no trimming or validation. Each
 * With method returns the builder for chaining, and Build returns that same instance.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class AdresBuilder : IBuilder<Adres>
    {
        /// <summary>
        /// Shared by every Build call, so an Adres obtained from Build keeps changing if more With
        /// calls follow on this builder.
        /// </summary>
        private Adres _adres;

        public AdresBuilder()
        {
            _adres = new Adres();
        }

        public AdresBuilder WithKodKraju(string kodKraju)
        {
            _adres.KodKraju = kodKraju;
            return this;
        }

        public AdresBuilder WithWojewodztwo(string wojewodztwo)
        {
            _adres.Wojewodztwo = wojewodztwo;
            return this;
        }

        public AdresBuilder WithPowiat(string powiat)
        {
            _adres.Powiat = powiat;
            return this;
        }

        public AdresBuilder WithGmina(string gmina)
        {
            _adres.Gmina = gmina;
            return this;
        }

        public AdresBuilder WithUlica(string ulica)
        {
            _adres.Ulica = ulica;
            return this;
        }

        public AdresBuilder WithNrDomu(string nrDomu)
        {
            _adres.NrDomu = nrDomu;
            return this;
        }

        public AdresBuilder WithNrLokalu(string nrLokalu)
        {
            _adres.NrLokalu = nrLokalu;
            return this;
        }

        public AdresBuilder WithMiejscowosc(string miejscowosc)
        {
            _adres.Miejscowosc = miejscowosc;
            return this;
        }

        public AdresBuilder WithKodPocztowy(string kodPocztowy)
        {
            _adres.KodPocztowy = kodPocztowy;
            return this;
        }

        public AdresBuilder WithPoczta(string poczta)
        {
            _adres.Poczta = poczta;
            return this;
        }

        public AdresBuilder WithGLN(string gLN)
        {
            _adres.GLN = gLN;
            return this;
        }

        /// <summary>
        /// Calling Build without any With call yields an Adres whose properties all hold their
        /// defaults.
        /// </summary>
        public Adres Build() => _adres;
    }
}
