/*
 * Structured address in which five fields (Ulica, NrDomu, NrLokalu, Miejscowosc, KodPocztowy) turn
 * an empty string into null when read. The other fields return whatever was set. The setters store
 * values unchanged, so the backing fields may still hold empty strings; only the getters normalize
 * them.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class AdresToV3
    {
        public string KodKraju { get; set; }

        public string Wojewodztwo { get; set; }

        public string Powiat { get; set; }

        public string Gmina { get; set; }

        /// <summary>
        /// Backing field for Ulica. It may hold "", but the getter reports that as null, and the
        /// four fields below follow the same rule.
        /// </summary>
        private string ulica;
        public string Ulica
        {
            get
            {
                // For example, setting Ulica to "" and reading it back gives null. A single space
                // is returned unchanged, because IsNullOrEmpty does not treat whitespace as empty.
                if (!string.IsNullOrEmpty(this.ulica))
                {
                    return this.ulica;
                }
                return null;
            }
            set
            {
                this.ulica = value;
            }
        }

        private string nrDomu;
        public string NrDomu
        {
            get
            {
                if (!string.IsNullOrEmpty(this.nrDomu))
                {
                    return this.nrDomu;
                }
                return null;
            }
            set
            {
                this.nrDomu = value;
            }
        }

        private string nrLokalu;
        public string NrLokalu
        {
            get
            {
                if (!string.IsNullOrEmpty(this.nrLokalu))
                {
                    return this.nrLokalu;
                }
                return null;
            }
            set
            {
                this.nrLokalu = value;
            }
        }

        private string miejscowosc;
        public string Miejscowosc
        {
            get
            {
                if (!string.IsNullOrEmpty(this.miejscowosc))
                {
                    return this.miejscowosc;
                }
                return null;
            }
            set
            {
                this.miejscowosc = value;
            }
        }

        private string kodPocztowy;
        public string KodPocztowy
        {
            get
            {
                if (!string.IsNullOrEmpty(this.kodPocztowy))
                {
                    return this.kodPocztowy;
                }
                return null;
            }
            set
            {
                this.kodPocztowy = value;
            }
        }

        /// <summary>
        /// Poczta and GLN have no such getter, so an empty string set here reads back as empty.
        /// </summary>
        public string Poczta { get; set; }

        public string GLN { get; set; }
    }
}
