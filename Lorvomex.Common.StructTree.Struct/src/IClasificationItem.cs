using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using System.ComponentModel;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Interfejs reprezentujący pojedynczą klasyfikację. Klasyfikacje za pomocą tworzenia wszystkich elementów typu IClasItem obsługuje jeden wybrany przez użytkownika <c>IClasification</c>
    /// </summary>
    public interface IClasItem : IDataTargetFasade, IDataTargetFasadeVBAAware
    {
        /// <summary>
        /// Zwraca lub zmienia Guid Klasyfikacji do której należy IClasItem
        /// </summary>
        Guid ClasificationGuid
        {
            get;
            set;
        }
        /// <summary>
        /// Zwraca lub zmienia unikalne identyfikatory wpisane do klasyfikacji - kluczem w kolekcji jest Guid <c>IDimension</c> z <c>IClasification</c>, a wartością Guid wpisany w danym <c>IClasItem</c>
        /// </summary>
        Dictionary<string, object> UniqueIdents
        {
            get;
            set;
        }


        /// <summary>
        /// Keyed by dimension object rather than by Guid string as in UniqueIdents, so lookups
        /// depend on how IClasificationDimension implements equality.
        /// </summary>
        Dictionary<IClasificationDimension, object> Values
        {
            get;
            set;
        }

    }
    /// <summary>
    /// Interfejs reprezentujący pojedynczą klasyfikację, dostęp do właściwości udostępnia przez globalną listę wszystkich klasyfikacji
    /// </summary>
    public interface IClasification : IIdentifiable
    {
        /// <summary>
        /// Definicja klasyfikacji
        /// </summary>
        IClasificationDef ClasificationDef { get; }
        /// <summary>
        /// Nazwa klasyfikacji (unikalna w całym Lorvomex)
        /// </summary>
        string Name
        {
            // Read-only because, as documented, it must be unique across the system.
            get;
        }
        /// <summary>
        /// Opis klasyfikacji
        /// </summary>
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Nazwa Typu Klasyfikacji
        /// </summary>
        string TypeName
        {
            get;
        }
        /// <summary>
        /// Opis typu tabeli, posiadającej kolumnę klasyfikacji
        /// </summary>
        string TypeTable
        {
            get;
        }
        /// <summary>
        /// właściciel elementu - nazwa aplikacji która stworzyła element lub 'kod producenta' (String.Empty) w przypadku klasyfikacji systemowych
        /// </summary>
        string Owner
        {
            // An empty string marks a system classification, so user-created ones need a non-empty
            // owner.
            get;
            set;
        }
        /// <summary>
        /// true jeżeli w tabeli przeznaczonej na przypisane elementy do danej klasyfikacji wartością dla FK do tabeli <c>CClasItem</c> jest <c>bigint</c>, wpp. wyszukujemy po GUID z kolumn wyznaczonych do tego (<c>IClasDimension.Unique = true</c>)
        /// </summary>
        bool UseIntFK
        {
            // Chooses how rows in the assignment table reach CClasItem: a bigint key when true,
            // otherwise the Guid columns of dimensions flagged Unique.
            get;
            set;
        }
        /// <summary>
        /// Nazwa kolumny w tabeli przeznaczonej na przypisane elementy do danej klasyfikacji, posiadającej wartość FK z tabeli CClasItem
        /// </summary>
        string FKColumnName
        {
            // Used only together with UseIntFK; names the column that holds the key.
            get;
            set;
        }
        /// <summary>
        /// Nazwa tabeli przeznaczonej na przypisane elementy do danej klasyfikacji
        /// </summary>
        string TableName
        {
            get;
            set;
        }
        /// <summary>
        /// Prefix tabeli przeznaczonej na przypisane elementy do danej klasyfikacji
        /// </summary>
        string TableNamePrefix
        {
            get;
            set;
        }
        /// <summary>
        /// Wskazuje, czy zapisywać opcje słownikowe
        /// </summary>
        bool SaveDictValues { get; set; }

    }
    /// <summary>
    /// Definicja klasyfikacji - obiekt ten udostępnia jeden interfejs <c>IClasification</c>, wskazując na konkretną klasyfikacje, zawierającą odpowiednie definicje <c>IDimension</c> i podrzędne elementy wszystkich <c>IDimension</c>, dostęp do właściwości udostępnia przez globalną listę wszystkich definicji klasyfikacji
    /// </summary>
    public interface IClasificationDef : IIdentifiable, ICopyFrom
    {
        /// <summary>
        /// Nazwa użytkownika - jeżeli jest to klasyfikacja systemowa jest ustawiona na <c>String.Empty</c>
        /// </summary>
        string Name
        {
            // An empty string marks a system classification, so it is not a free display name.
            get;
            set;
        }
        /// <summary>
        /// Nazwa Klasyfikacji Systemmowej
        /// </summary>
        string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Nazwa aplikacji
        /// </summary>
        string Application
        {
            get;
            set;
        }
        /// <summary>
        /// Wlaściciel - adres programista/firma
        /// </summary>
        string Owner
        {
            get;
            set;
        }
        /// <summary>
        /// ID użytkownika systemu który dokonał zmiany - głównie w celu rozpoznawania znacznika w VATReg - służy do wykrywania czy  kalasyfikacja została zmieniona przez kod producenta (String.Empty)
        /// </summary>
        Guid UserGuid { get; set; }
        /// <summary>
        /// <para>Lista identyfikatorów definicji wymiarów przypisanych do danej klasyfikacji.</para>
        /// Zobacz także: <seealso cref="IClasificationDef.ClasificationDimensions"/>
        /// </summary>
        [Obsolete("Proszę używać DimensionsIds")]
        [ObsoleteFrom("14.0.0.0")]
        List<IIdentifier> Dimensions
        { get; }
        /// <summary>
        /// <para>Lista identyfikatorów definicji wymiarów przypisanych do danej klasyfikacji.</para>
        /// Zobacz także: <seealso cref="IClasificationDef.ClasificationDimensions"/>
        /// </summary>
        IList<IIdentifier> DimensionsIds { get; set; }
        
        /// <summary>
        /// <para>Dodatkowe definicje wymiarów - do obsługi "zewnętrznych" klasyfikacji, takich jak kontrahenci czy artykuły potrzebne jest ustalenie, co w dem
        /// pozycji jest nazwą table, natomiast co symbolem - w tym celu używamy właśnie tej właściwości - IExtDimension pozwala na ustalenie tego.</para>
        /// Zobacz także: <seealso cref="IClasificationDef.ClasificationDimensions"/>
        /// </summary>
        [Obsolete("Proszę używać ClassificationDimensions")]
        [ObsoleteFrom("14.0.0.0")]
        List<IExtDimension> ExtDimensions
        { get; set; }
        /// <summary>
        /// Lista reprezentuje listę dodatkowych definicji wymiarów wykorzystywanych w danej klasyfikacji.
        /// </summary>
        List<IClasificationDimension> ClasificationDimensions { get; set; }
        /// <summary>
        /// Upper bound on dimensions with DimOrderBI set; the DimOrderBI comment caps this at 8.
        /// </summary>
        byte BIDimsMaxCount { get; set; }
    }
    /// <summary>
    /// Interfejs rozszerzający o pare przydatnych właściwości interfejs IDimension
    /// </summary>
    public interface IClasificationDimension : IDimension
    {
        /// <summary>
        /// Ordering among the classification's dimensions, separate from the BI order in
        /// DimOrderBI.
        /// </summary>
        int DimOrder { get; set; }
        /// <summary>
        /// Aktywność pola w kreatorze
        /// </summary>
        bool DimActive { get; set; }
        /// <summary>
        /// Wartość Domyślna
        /// </summary>
        object DefaultValue { get; set; }
        /// <summary>
        /// Kolejność wyświetlania pola w klasyfikacji i dostępności w procedurach BI (max 8 elementów)
        /// </summary>
        byte? DimOrderBI { get; set; }
        /// <summary>
        /// Widoczność pola w tabeli klasyfikacji
        /// </summary>
        bool DimVisible { get; set; }

    }

    /// <summary>
    /// Kept separate from IDimension so the fact/dimension kind is available to UI code only.
    /// </summary>
    public interface IDimensionUI
    {
        /// <summary>
        /// Rodzaj wymiaru - fakt lub wymiar
        /// </summary>
        CDimensionType DimType { get; set; }
    }
}
