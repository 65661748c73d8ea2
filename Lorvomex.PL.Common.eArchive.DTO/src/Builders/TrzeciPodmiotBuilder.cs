/*
 * Builds a third-party entry by merging party data from a PodmiotBuilder with the role and
 * percentage share set here. Build copies nine fields from the built Podmiot onto the
 * TrzeciPodmiot.
 */
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class TrzeciPodmiotBuilder : IBuilder<TrzeciPodmiot>
    {
        private TrzeciPodmiot _trzeciPodmiot;
        /// <summary>
        /// Defaults to an empty builder, so Build without WithPodmiotBuilder copies the values of a
        /// fresh Podmiot; a null passed to WithPodmiotBuilder makes Build throw
        /// NullReferenceException.
        /// </summary>
        private PodmiotBuilder _podmiotBuilder;

        public TrzeciPodmiotBuilder()
        {
            _trzeciPodmiot = new TrzeciPodmiot();
            _podmiotBuilder = new PodmiotBuilder();
        }

        public TrzeciPodmiotBuilder WithPodmiotBuilder(PodmiotBuilder podmiotBuilder)
        {
            _podmiotBuilder = podmiotBuilder;
            return this;
        }

        public TrzeciPodmiotBuilder WithRola(RolaPodmiotu3 rola)
        {
            _trzeciPodmiot.Rola = rola;
            return this;
        }

        public TrzeciPodmiotBuilder WithProcentowyUdzial(decimal? procentowyUdzial)
        {
            _trzeciPodmiot.ProcentowyUdzial = procentowyUdzial;
            return this;
        }

        public TrzeciPodmiot Build()
        {
            // Copying happens at Build time, so earlier changes to the PodmiotBuilder are
            // included. Nested objects such as Adres are shared by reference, and a field added to
            // Podmiot is not carried over unless it is copied here.
            Podmiot podmiot = _podmiotBuilder.Build();

            _trzeciPodmiot.PrefixPodatnika = podmiot.PrefixPodatnika;
            _trzeciPodmiot.NrEORI = podmiot.NrEORI;
            _trzeciPodmiot.DaneIdentyfikacyjne = podmiot.DaneIdentyfikacyjne;
            _trzeciPodmiot.Adres = podmiot.Adres;
            _trzeciPodmiot.AdresKoresp = podmiot.AdresKoresp;
            _trzeciPodmiot.Email = podmiot.Email;
            _trzeciPodmiot.Telefon = podmiot.Telefon;
            _trzeciPodmiot.NrKlienta = podmiot.NrKlienta;
            _trzeciPodmiot.StatusPodatnika = podmiot.StatusPodatnika;

            return _trzeciPodmiot;
        }
    }
}
