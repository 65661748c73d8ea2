using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    ///     Posiada standardowe componenty referencyjne dla bazy + klasę związaną do bazy tablicy referencyjnej
    /// </summary>
    [ComVisible(false)]
    [Obsolete("Użycie referencji zostało wyłączone")]
    [ObsoleteFrom("12.0.32.0")]
	public class CDefaultRefHolder<T, TAB> : CReferenceHolder<T>
        where T : IIdentifiable
        where TAB : DataTable, new()
    {
        /// <summary>
        /// Each holder creates its own empty table of type TAB. It is not tied to a database table.
        /// </summary>
        private TAB m_Tab = new TAB();

        /// <summary>
        ///     Tablica referencyjna w bazie ale z innym typem
        /// </summary>
        public override DataTable RefTable
        {
            get { return m_Tab; }
        }

        /// <summary>
        ///		Domyślna implementacja funkcji zapisywania referencji do obiektu, 
        ///		sukcedes tylkoi to jeżeli informacja zawarta w argumencie jest prawdiłowa
        /// </summary>
        private IResult DefaultAdder(T o)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                    "Standardowy zapis referencji",
                    new CParamValidator("instancja obiektu", o, o != null),
                    new CParamValidator("identyfikator obiektu", o.Id, o.Id != null),
                    new CParamValidator("globalny identyfikator obiektu", o.Id.GuidId, o.Id.GuidId != Guid.Empty)
            );
            return res;
        }

        /// <summary>
        ///		Domyślna implementacja funkcji usuwania referencji do obiektu, 
        ///		sukcedes tylkoi to jeżeli informacja zawarta w argumencie jest prawdiłowa
        /// </summary>
        private IResult DefaultRemover(T o)
        {
            CResult res = EVRIVIKParamsValidator.Validate(
                    "Standardowe usunięcie referencji",
                    new CParamValidator("instancja obiektu", o, o != null),
                    new CParamValidator("identyfikator obiektu", o.Id, o.Id != null),
                    new CParamValidator("globalny identyfikator obiektu", o.Id.GuidId, o.Id.GuidId != Guid.Empty)
            );
            return res;
        }

        /// <summary>
        ///		Domyślna implementacja funkcji odczytu referencji do obiektu,
        ///		sukcedes tylkoi to jeżeli informacja zawarta w argumencie jest prawdiłowa,
        ///		wartość parametru używanego jako wyjściowy jest zawsze pusta
        /// </summary>
        private IResult DefaultReader(T o, out IEnumerable<String> refers)
        {
            // refers is always null, even when validation succeeds.
            refers = null;
            CResult res = EVRIVIKParamsValidator.Validate(
                    "Standardowy odczyt referencji",
                    new CParamValidator("instancja obiektu", o, o != null),
                    new CParamValidator("identyfikator obiektu", o.Id, o.Id != null),
                    new CParamValidator("globalny identyfikator obiektu", o.Id.GuidId, o.Id.GuidId != Guid.Empty)
            );
            return res;
        }

        /// <summary>
        ///		Konstruktor <see cref="CDefaultRefHolder{T, TAB}"/>, użyje standardowej
        ///		metody zapisu, odczytu i usuwania referencji
        /// </summary>
        /// <param name="o">Właściciel obiektu <see cref="IIdentifiable"/> zapewniający korzystanie z unikatowego globalnego identyfikatora</param>
        public CDefaultRefHolder(T o)
            : base(o, null, null, null)
        {
            m_ra = DefaultAdder;
            m_rr = DefaultRemover;
            m_rre = DefaultReader;
        }
    }
}
