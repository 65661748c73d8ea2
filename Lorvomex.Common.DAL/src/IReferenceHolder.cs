namespace Lorvomex.Common.DAL {

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.InteropServices;

    using Lorvomex.Common.Defs;

    /// <summary>
    /// Zawiera sygnaturę obiektu odpowiedzialnego za 
    /// utrzymywanie stałych referencji.
    /// </summary>
    [ComVisible(true)] [Obsolete("Użycie referencji zostało wyłączone")] [ObsoleteFrom("12.0.32.0")]
    public interface IReferenceHolder: ICopyFrom {

        /// <summary>
        /// Zwraca listę referencji.
        /// </summary>
        [ComVisible(false)]
        IEnumerable<string> References { get; }

        /// <summary>
        /// Zwraca referencje jako listę rozdzieloną przecinkami
        /// </summary>
        [ComVisible(false)]
        string ReferencesString{ get; }

        /// <summary>
        /// Zwraca referencje zewnętrzne
        /// </summary>
        [ComVisible(false)]
        IEnumerable<string> ExternalReferences { get;}

        /// <summary>
        /// Sprawdza czy referencje zostaly odczyane.
        /// </summary>
        /// <returns></returns>
        [ComVisible(false)]
        bool RefsRead();

        /// <summary>
        /// Przeładowuje referencje.
        /// </summary>
        [ComVisible(false)]
        void RefsReload();

        /// <summary>
        /// Tworzy referencje na danym obiekcie
        /// </summary>
        IResult AddReference();

         /// <summary>
         /// Umożliwia usuwanie referencji dopiero przy wywołaniu metody SaveData
         /// dzięki czemu istnieje możliwość ich odtworzenia.
         /// </summary>
        IResult RemoveReference();

        /// <summary>
        /// Table that holds the references.
        /// </summary>
        DataTable RefTable { get; }

        /// <summary>
        /// Obiekt dedykowany.
        /// </summary>
        IIdentifiable Identifiable { get; }
    }
}
