/*
 * Fluent builders that fill an Adnotacje object and its three nested parts: the exemption reason,
 * the fixed-asset details and the margin-scheme kind. Each builder creates its target in the
 * constructor. Every With method writes one property and returns the same builder, so calls can be
 * chained. Build hands back the held instance itself rather than a new one. The nested With
 * methods in AdnotacjeBuilder call the child builder's Build at that moment, so the parent stores
 * the very object that the child builder still holds.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.Builders
{
    public class AdnotacjeBuilder : IBuilder<Adnotacje>
    {
        /// <summary>
        /// Created once per builder and returned by every Build call. Calling Build twice yields
        /// the same reference, and a With call made after Build changes the object already handed
        /// out.
        /// </summary>
        private Adnotacje _adnotacje;

        public AdnotacjeBuilder()
        {
            _adnotacje = new Adnotacje();
        }

        public AdnotacjeBuilder WithMetodaKasowa(bool metodaKasowa)
        {
            _adnotacje.MetodaKasowa = metodaKasowa;
            return this;
        }

        public AdnotacjeBuilder WithSamofakturowanie(bool samofakturowanie)
        {
            _adnotacje.Samofakturowanie = samofakturowanie;
            return this;
        }

        public AdnotacjeBuilder WithOdwrotneObciazenie(bool odwrotneObciazenie)
        {
            _adnotacje.OdwrotneObciazenie = odwrotneObciazenie;
            return this;
        }

        public AdnotacjeBuilder WithPodzielonaPlatnosc(bool podzielonaPlatnosc)
        {
            _adnotacje.PodzielonaPlatnosc = podzielonaPlatnosc;
            return this;
        }

        public AdnotacjeBuilder WithZwolnieniaPodmiotowe(bool zwolnieniaPodmiotowe)
        {
            _adnotacje.ZwolnieniaPodmiotowe = zwolnieniaPodmiotowe;
            return this;
        }

        /// <summary>
        /// Takes a builder rather than a value and stores its Build result. Because that result is
        /// the child's live object, later With calls on the same TPowodZwolnieniaBuilder still show
        /// up here. Passing a null builder makes the call throw NullReferenceException.
        /// </summary>
        public AdnotacjeBuilder WithPowodZwolnienia(TPowodZwolnieniaBuilder builder)
        {
            _adnotacje.PowodZwolnienia = builder.Build();
            return this;
        }

        public AdnotacjeBuilder WithSrodekTrwaly(bool srodekTrwaly)
        {
            _adnotacje.SrodekTrwaly = srodekTrwaly;
            return this;
        }

        /// <summary>
        /// Only stores the details. Nothing here ties them to the SrodekTrwaly flag, so keeping the
        /// two consistent is up to the caller.
        /// </summary>
        public AdnotacjeBuilder WithSrodekTrwalyInfo(TSrodekTrwalyBuilder builder)
        {
            _adnotacje.SrodekTrwalyInfo = builder.Build();
            return this;
        }

        public AdnotacjeBuilder WithProceduraUproszczona(bool proceduraUproszczona)
        {
            _adnotacje.ProceduraUproszczona = proceduraUproszczona;
            return this;
        }

        public AdnotacjeBuilder WithProceduraMarzy(bool proceduraMarzy)
        {
            _adnotacje.ProceduraMarzy = proceduraMarzy;
            return this;
        }

        /// <summary>
        /// Works like WithPowodZwolnienia: the margin details are stored independently of the
        /// ProceduraMarzy flag.
        /// </summary>
        public AdnotacjeBuilder WithMarza(TMarzaBuilder builder)
        {
            _adnotacje.Marza = builder.Build();
            return this;
        }

        public Adnotacje Build() => _adnotacje;
    }

    public class TPowodZwolnieniaBuilder : IBuilder<Adnotacje.TPowodZwolnienia>
    {
        private Adnotacje.TPowodZwolnienia _tPowodZwolnienia;

        public TPowodZwolnieniaBuilder()
        {
            _tPowodZwolnienia = new Adnotacje.TPowodZwolnienia();
        }

        public TPowodZwolnieniaBuilder WithPodstawaZwolnienia(string podstawaZwolnienia)
        {
            _tPowodZwolnienia.PodstawaZwolnienia = podstawaZwolnienia;
            return this;
        }

        public TPowodZwolnieniaBuilder WithDyrektywa(string dyrektywa)
        {
            _tPowodZwolnienia.Dyrektywa = dyrektywa;
            return this;
        }

        public TPowodZwolnieniaBuilder WithPodstawaPrawna(string podstawaPrawna)
        {
            _tPowodZwolnienia.PodstawaPrawna = podstawaPrawna;
            return this;
        }

        public Adnotacje.TPowodZwolnienia Build() => _tPowodZwolnienia;
    }

    public class TSrodekTrwalyBuilder : IBuilder<Adnotacje.TSrodekTrwaly>
    {
        private Adnotacje.TSrodekTrwaly _tSrodekTrwaly;

        public TSrodekTrwalyBuilder()
        {
            _tSrodekTrwaly = new Adnotacje.TSrodekTrwaly();
        }

        /// <summary>
        /// The date is stored as given, with no trimming of the time of day and no range check.
        /// </summary>
        public TSrodekTrwalyBuilder WithDataDopuszczenia(System.DateTime dataDopuszczenia)
        {
            _tSrodekTrwaly.DataDopuszczenia = dataDopuszczenia;
            return this;
        }

        public Adnotacje.TSrodekTrwaly Build() => _tSrodekTrwaly;
    }

    public class TMarzaBuilder : IBuilder<Adnotacje.TMarza>
    {
        private Adnotacje.TMarza _tMarza;

        public TMarzaBuilder()
        {
            _tMarza = new Adnotacje.TMarza();
        }

        /// <summary>
        /// The four margin flags have independent setters, and nothing here stops several of them
        /// being true at once.
        /// </summary>
        public TMarzaBuilder WithBiuroPodrozy(bool biuroPodrozy)
        {
            _tMarza.BiuroPodrozy = biuroPodrozy;
            return this;
        }

        public TMarzaBuilder WithTowarUzywany(bool towarUzywany)
        {
            _tMarza.TowarUzywany = towarUzywany;
            return this;
        }

        public TMarzaBuilder WithDzieloSztuki(bool dzieloSztuki)
        {
            _tMarza.DzieloSztuki = dzieloSztuki;
            return this;
        }

        public TMarzaBuilder WithAntyki(bool antyki)
        {
            _tMarza.Antyki = antyki;
            return this;
        }

        public Adnotacje.TMarza Build() => _tMarza;
    }
}
