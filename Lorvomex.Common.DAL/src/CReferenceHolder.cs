using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    ///     Posiada własność RefTable tj. tablę używaną dla tabeli DB która pozwala na referencje
    /// </summary>
    [ComVisible(false)]
    [Obsolete("Użycie referencji zostało wyłączone")]
    [ObsoleteFrom("12.0.32.0")]
    public abstract class CReferenceHolder<T> :
        IReferenceHolder, ICopyFrom
            where T : IIdentifiable
    {
        /// <summary>
        ///		Funkcja zapisywania referencji do obiektu, musi podać gdzie zostałą referencja
        ///		zapisana i zwrócić <see cref="IResult"/>, które wskazuje czy operacja
        ///		przebiegła pomyślnie
        /// </summary>
        [ComVisible(false)]
        public delegate IResult ReferenceAdder(T o);

        /// <summary>
        ///		Funkcja usuwania referencji do obiektu, musi zwrócić <see cref="IResult"/>,
        ///		które wskazuje czy operacja przebiegła pomyślnie
        /// </summary>
        [ComVisible(false)]
        public delegate IResult ReferenceRemover(T o);

        /// <summary>
        ///		Funkcja odczytu referencji do obiektu, odczytuje wszystkie dotychczas użyte
        ///		referencje do tego obiektu, musi zwrócić <see cref="IResult"/>,
        ///		które wskazuje czy operacja przebiegła pomyślnie oraz musi zwrócić identyfikator
        ///		użytej ostatnio referencji do tego obiektu
        /// </summary>
        [ComVisible(false)]
        public delegate IResult ReferenceReader(T o, out IEnumerable<string> references);

        /// <summary>
        ///		Tablica, która będzie używana przez <see cref="IReferenceHolder"/>
        /// </summary>
        public abstract DataTable RefTable
        {
            get;
        }

        /// <summary>
        ///     Konstruktor bazy
        /// </summary>
        protected CReferenceHolder(T o, ReferenceAdder ra, ReferenceRemover rr, ReferenceReader rre)
        {
            // The delegates are only stored. No member of this class calls them.
            m_ra = ra;
            m_rr = rr;
            m_rre = rre;
            m_o = o;
        }

        /// <summary>
        ///     Połowa kopiara
        /// </summary>
        /// <param name="source"></param>
        public virtual void CopyFrom(object source)
        {
        }

        /// <summary>
        ///     Informacja czy referencje zostały odczytane
        /// </summary>
        public bool RefsRead()
        {
            return m_refsRead;
        }

        /// <summary>
        ///     Wymusza ponowny odczyt referencji
        /// </summary>
        public void RefsReload()
        {
            // Nothing in this class sets m_refsRead to true, so RefsRead only ever reports false.
            m_refsRead = false;
        }

        #region IReferenceHolder Members

        /// <summary>
        ///     Referencje do obiektu
        /// </summary>
        public IEnumerable<String> References
        {
            get { return ReferencesList; }
        }

        /// <summary>
        ///		Lista referencji do obiektu; referencje są wyłączone, więc lista jest zawsze pusta
        /// </summary>
        public IList<String> ReferencesList
        {
            get
            {
                // Every read returns a new, empty list, so adding to it changes nothing stored.
                IList<String> refList = new List<string>();
                return refList;
            }
        }

        /// <summary>
        ///     Referencje w postaci tekstu
        /// </summary>
        public string ReferencesString
        {
            get
            {
                // This always returns an empty string.
                StringBuilder sb = new StringBuilder();

                return sb.ToString();
            }
        }

        /// <summary>
        ///		Zwraca wynik dodania aktualnie aktywnej instancji programu do referencji
        /// </summary>
        public IResult AddReference()
        {
            // Neither call uses the stored delegates or touches storage. Each just returns a new
            // result object.
            CResult res = new CResult(string.Format("Dodanie referencji obiektu"));
            return res;
        }

        /// <summary>
        ///		Zwraca wynik usunięcia aktualnie aktywnej instancji programu z referencji
        /// </summary>
        public IResult RemoveReference()
        {
            CResult res = new CResult(string.Format("Usunięcie referencji obiektu"));
            return res;
        }

        /// <summary>
        ///		Odwołanie do właściciela obiektu zapewniającego 
        ///		wykorzystanie unikatowego identyfikatora globalnego
        /// <seealso cref="CIdentifier"/>
        /// </summary>
        public IIdentifiable Identifiable
        {
            get { return m_o; }
        }

        /// <summary>
        ///     Informacja czy istnieje referencja aktualnej instancji programu
        /// </summary>
        public bool HasRef
        {
            get
            {
                // Until HasRef is set, it checks the always-empty list, so it reports false. After
                // one assignment the stored value wins for good, because nothing resets the flag.
                if (!m_HasRefHasBeenSet)
                {
                    return ReferencesList.Contains(FApplication.InstanceId);
                }
                else
                {
                    return m_HasRef;
                }
            }
            set
            {
                m_HasRef = value;
                m_HasRefHasBeenSet = true;
            }
        }

        /// <summary>
        ///     Wskazuje czy ustawiano wcześniej wartość do <see cref="HasRef"/>
        /// </summary>
        public bool HasRefHasBeenSet
        {
            get { return m_HasRefHasBeenSet; }
        }

        /// <summary>
        ///		Referencje zewnętrzne do tego obiektu; zawsze pusta kolekcja
        /// </summary>
        public IEnumerable<string> ExternalReferences
        {
            get
            {
                return new String[0];
            }
        }
        #endregion

        /// <summary>
        ///     Funkcja zapisywania referencji
        /// </summary>
        protected ReferenceAdder m_ra;

        /// <summary>
        ///     Funkcja usuwania referencji
        /// </summary>
        protected ReferenceRemover m_rr;

        /// <summary>
        ///     Referencja bazy na wczytanie
        /// </summary>
        protected ReferenceReader m_rre;

        private T m_o;

        private bool m_refsRead = false;

        /// <summary>
        ///     Czy referencja istnieje
        /// </summary>
        protected bool m_HasRef;
        /// <summary>
        ///		Wskazuje czy ustawiano wcześniej wartość do <see cref="HasRef"/>
        /// </summary>
        protected bool m_HasRefHasBeenSet;
    }
}
