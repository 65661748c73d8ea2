/*
 * Fluent builders for a party on an invoice, together with its identification data and its
 * taxpayer status flags, the latter two being nested types of Podmiot. Methods that take another
 * builder call its Build at once and store the result, so the child builder should be filled
 * before it is handed over. TDaneIdentyfikacyjneBuilder and TStatusPodatnikaBuilder return their
 * own instances from Build, so further With calls on them still change the Podmiot that holds the
 * result.
 */
using Lorvomex.PL.Common.eArchive.DTO;

namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class PodmiotBuilder : IBuilder<Podmiot>
    {
        private Podmiot _podmiot;

        public PodmiotBuilder()
        {
            _podmiot = new Podmiot();
        }

        public PodmiotBuilder WithPrefixPodatnika(string prefixPodatnika)
        {
            _podmiot.PrefixPodatnika = prefixPodatnika;
            return this;
        }

        public PodmiotBuilder WithNrEORI(string nrEORI)
        {
            _podmiot.NrEORI = nrEORI;
            return this;
        }

        /// <summary>
        /// A null builder argument here, as in the other builder-taking methods, throws
        /// NullReferenceException on the Build call.
        /// </summary>
        public PodmiotBuilder WithDaneIdentyfikacyjne(TDaneIdentyfikacyjneBuilder builder)
        {
            _podmiot.DaneIdentyfikacyjne = builder.Build();
            return this;
        }

        /// <summary>
        /// Adres and AdresKoresp come from separate calls; passing the same AdresBuilder to both
        /// stores whatever its Build returns on each call.
        /// </summary>
        public PodmiotBuilder WithAdres(AdresBuilder builder)
        {
            _podmiot.Adres = builder.Build();
            return this;
        }

        public PodmiotBuilder WithAdresKoresp(AdresBuilder builder)
        {
            _podmiot.AdresKoresp = builder.Build();
            return this;
        }

        public PodmiotBuilder WithEmail(string email)
        {
            _podmiot.Email = email;
            return this;
        }

        public PodmiotBuilder WithTelefon(string telefon)
        {
            _podmiot.Telefon = telefon;
            return this;
        }

        public PodmiotBuilder WithNrKlienta(string nrKlienta)
        {
            _podmiot.NrKlienta = nrKlienta;
            return this;
        }

        public PodmiotBuilder WithStatusPodatnika(TStatusPodatnikaBuilder builder)
        {
            _podmiot.StatusPodatnika = builder.Build();
            return this;
        }

        public Podmiot Build()
        {
            return _podmiot;
        }
    }

    /// <summary>
    /// Every identifier field is independent; nothing here requires NIP or Pesel to be set, or
    /// stops both from being set together.
    /// </summary>
    public class TDaneIdentyfikacyjneBuilder : IBuilder<Podmiot.TDaneIdentyfikacyjne>
    {
        private Podmiot.TDaneIdentyfikacyjne _tDaneIdentyfikacyjne;

        public TDaneIdentyfikacyjneBuilder()
        {
            _tDaneIdentyfikacyjne = new Podmiot.TDaneIdentyfikacyjne();
        }

        public TDaneIdentyfikacyjneBuilder WithNIP(string nIP)
        {
            _tDaneIdentyfikacyjne.NIP = nIP;
            return this;
        }

        public TDaneIdentyfikacyjneBuilder WithPesel(string pesel)
        {
            _tDaneIdentyfikacyjne.Pesel = pesel;
            return this;
        }

        public TDaneIdentyfikacyjneBuilder WithImiePierwsze(string imiePierwsze)
        {
            _tDaneIdentyfikacyjne.ImiePierwsze = imiePierwsze;
            return this;
        }

        public TDaneIdentyfikacyjneBuilder WithNazwisko(string nazwisko)
        {
            _tDaneIdentyfikacyjne.Nazwisko = nazwisko;
            return this;
        }

        public TDaneIdentyfikacyjneBuilder WithPelnaNazwa(string pelnaNazwa)
        {
            _tDaneIdentyfikacyjne.PelnaNazwa = pelnaNazwa;
            return this;
        }

        public Podmiot.TDaneIdentyfikacyjne Build()
        {
            return _tDaneIdentyfikacyjne;
        }
    }

    /// <summary>
    /// The four status flags are independent bools; the builder allows any combination, including
    /// several true at once.
    /// </summary>
    public class TStatusPodatnikaBuilder : IBuilder<Podmiot.TStatusPodatnika>
    {
        private Podmiot.TStatusPodatnika _tStatusPodatnika;

        public TStatusPodatnikaBuilder()
        {
            _tStatusPodatnika = new Podmiot.TStatusPodatnika();
        }

        public TStatusPodatnikaBuilder WithWLikwidcji(bool wLikwidcji)
        {
            _tStatusPodatnika.WLikwidcji = wLikwidcji;
            return this;
        }

        public TStatusPodatnikaBuilder WithWPostepowaniuRestr(bool wPostepowaniuRestr)
        {
            _tStatusPodatnika.WPostepowaniuRestr = wPostepowaniuRestr;
            return this;
        }

        public TStatusPodatnikaBuilder WithWUpdalosci(bool wUpdalosci)
        {
            _tStatusPodatnika.WUpdalosci = wUpdalosci;
            return this;
        }

        public TStatusPodatnikaBuilder WithWSpadku(bool wSpadku)
        {
            _tStatusPodatnika.WSpadku = wSpadku;
            return this;
        }

        public Podmiot.TStatusPodatnika Build()
        {
            return _tStatusPodatnika;
        }
    }
}
