/*
 * Holds one dictionary definition as a COM-visible, serializable element kind. It keeps the
 * dictionary's flags, its type and its extended attributes, plus references to its default,
 * suggested and empty elements and to the element that stands for it in the main dictionary. Data
 * arrives from a database row (Read), from another IDict (CopyFrom), from XML or from
 * constructors, and it is persisted through the nested supplier. Element references are kept both
 * as identifiers and as lazily fetched instances. The lazy loads stop once CompleteRead is true,
 * and setting it true pulls everything in first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.Xml;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Klasa reprezentujaca slownik.
  /// </summary>
  [Serializable]
  [ComVisible(true)]
  [ProgId("LorvomexCOM.CDict.20.0")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class CDict : CElementKind, Lorvomex.Common.StructTree.Struct.IDict
  {
    /// <summary>
    /// Klasa agregujaca cala logike
    /// </summary>
    [Serializable]
    private class CDictSupplier : CDataSupplierOO<IDict>
    {
      /// <summary>
      /// Hands the base supplier the four FDicts operations for creating, fetching, saving and
      /// validating a dictionary, so persistence of a CDict is routed through FDicts.
      /// </summary>
      public CDictSupplier() : base(FDicts.NewDict, FDicts.GetDict, FDicts.SaveDict, FDicts.ValidateDict) {}
    }

    private bool hasAccount;                                   // okresla czy slownik ma konto
    private bool changesLogged;                                // okresla czy slownik ma wlaczone logowanie zmian
    private bool m_bActive;                                    // okresla czy slownik jest aktywny
    private FDicts.DictsType m_Type;                           // okresla typ slownika
    private List<CExAttribute> extendedAttributes;             // atrybuty rozszerzone slownika
    /// <summary>
    /// Marked NonSerialized, so a deserialized CDict has this field null; GetDataSupplier rebuilds
    /// it on demand instead of relying on this initializer.
    /// </summary>
    [NonSerialized] private CDictSupplier m_cds = new CDictSupplier();

    /// <summary>
    /// Konstruktor bezparametrowy
    /// </summary>
    public CDict()
    {
      hasAccount = false;
      m_bActive = true;
      m_Type = FDicts.DictsType.Base;
      changesLogged = false;
      defaultElement = null;
      suggestedElement = null;
      emptyElement = null;
      defaultElementInstance = null;
      suggestedElementInstance = null;
      emptyElementInstance = null;
      extendedAttributes = null;
      // Fixes the element kind as Dictionary. CopyFrom and the other constructors set the same
      // value, so every CDict reports this kind whatever path built it.
      ElementType = ElementKindType.Dictionary;
      elementInMainDict = null;
      // DictGuid writes straight into Id.GuidId, so this clears the Guid half of the identifier
      // the base class holds.
      DictGuid = Guid.Empty;
      editableInUI = true;
    }

    /// <summary>
    /// The base copy constructor runs first, then CopyFrom overlays the dictionary-specific state.
    /// CopyFrom throws ArgumentException when srcDict is not an IDict, a null srcDict included.
    /// </summary>
    public CDict(IDict srcDict) : base(srcDict)
    {
      CopyFrom(srcDict);
    }

    /// <summary>
    /// Convenience overload for callers with no main-dictionary element: it passes null for that
    /// element, Guid.Empty for the dictionary Guid and true for editableInUI.
    /// </summary>
    internal CDict(
      int id,
      Guid guid,
      string shortcut,
      string name,
      string owner,
      ObjectInfoHandler infoHandler,
      BulkObjectInfoHandler bulkInfoHandler,
      bool changesLogged,
      bool hasAccount,
      IEnumerable<IExAttribute> exAttribs,
      IIdentifier defaultElement,
      IIdentifier suggestedElement,
      IIdentifier emptyElement
    ) : this(
      id,
      guid,
      shortcut,
      name,
      owner,
      infoHandler,
      bulkInfoHandler,
      changesLogged,
      hasAccount,
      exAttribs,
      defaultElement,
      suggestedElement,
      emptyElement,
      null,
      Guid.Empty,
      true) { }

    /// <summary>
    /// Main internal constructor; the base receives an empty string, CIdentifier.Empty and ByRef
    /// for the parent-related arguments.
    /// </summary>
    internal CDict(
      int id,
      Guid guid,
      string shortcut,
      string name,
      string owner,
      ObjectInfoHandler infoHandler,
      BulkObjectInfoHandler bulkInfoHandler,
      bool changesLogged,
      bool hasAccount,
      IEnumerable<IExAttribute> exAttribs,
      IIdentifier defaultElement,
      IIdentifier suggestedElement,
      IIdentifier emptyElement,
      IElement elementInMainDict,
      Guid dictGuid,
      bool editableInUI) : base(id, guid, shortcut, name, owner, infoHandler, bulkInfoHandler, "", CIdentifier.Empty, StructElementsBaseRelation.ByRef, null)
    {
      ChangesLogged = changesLogged;
      DefaultElement = defaultElement;
      SuggestedElement = suggestedElement;
      EmptyElement = emptyElement;
      HasAccount = hasAccount;
      // Without a main-dictionary element the dictionary starts active; with one, it inherits that
      // element's Active flag.
      m_bActive = elementInMainDict == null || elementInMainDict.Active;
      m_Type = FDicts.DictsType.Base;
      ElementInMainDict = elementInMainDict;
      // Because DictGuid writes Id.GuidId, the Guid handed to the base is replaced by dictGuid
      // here; passing Guid.Empty leaves the identifier with an empty Guid.
      DictGuid = dictGuid;
      this.editableInUI = editableInUI;
      // A null sequence keeps the list null, which lets the ExtendedAttributes getter fetch
      // attributes lazily later. A non-null but empty sequence gives an empty list, which counts
      // as already loaded.
      if (exAttribs == null)
      {
        extendedAttributes = null;
      }
      else
      {
        extendedAttributes = new List<CExAttribute>();
        // Each source attribute is wrapped in a new CExAttribute, so the dictionary holds its own
        // objects rather than the caller's.
        foreach (IExAttribute item in exAttribs)
          extendedAttributes.Add(new CExAttribute(item));
      }

      ElementType = ElementKindType.Dictionary;
    }

    /// <summary>
    /// Same as the overload above, but with an explicit dictionary type. The chained constructor
    /// always sets Base, so the type must be assigned afterwards here.
    /// </summary>
    internal CDict(
      int id,
      Guid guid,
      string shortcut,
      string name,
      string owner,
      ObjectInfoHandler infoHandler,
      BulkObjectInfoHandler bulkInfoHandler,
      bool changesLogged,
      bool hasAccount,
      IEnumerable<IExAttribute> exAttribs,
      IIdentifier defaultElement,
      IIdentifier suggestedElement,
      IIdentifier emptyElement,
      IElement elementInMainDict,
      Guid dictGuid,
      FDicts.DictsType type,
      bool editableInUI) : this(id, guid, shortcut, name, owner, infoHandler, bulkInfoHandler, changesLogged, hasAccount, exAttribs, defaultElement, suggestedElement, emptyElement, elementInMainDict, dictGuid, editableInUI)

    {
      m_Type = type;
    }

    /// <summary>
    /// Kostruktor inicjujacy podstawowe dane
    /// </summary>
    /// <param name="shortcut">skrot slownika</param>
    /// <param name="name">nazwa slownika</param>
    /// <param name="owner">opis slownika/wlasciciel</param>
    public CDict(string shortcut, string name, string owner) : this(Guid.Empty, shortcut, name, owner) { }

    /// <summary>
    /// Konstruktor klasy inicjujący obiekt wymaganym Guid'em rekordu.
    /// </summary>
    /// <param name="requiredGuid">Wymagany Guid rekordu</param>
    /// <param name="shortcut">skrot slownika</param>
    /// <param name="name">nazwa slownika</param>
    /// <param name="owner">opis slownika/wlasciciel</param>
    public CDict(Guid requiredGuid, string shortcut, string name, string owner) : this(requiredGuid, shortcut, name, owner, new IExAttribute[0]) { }

    /// <summary>
    /// Konstruktor klasy inicjujący obiekt wymaganym Guid'em rekordu.
    /// </summary>
    /// <param name="requiredGuid">Wymagany Guid rekordu</param>
    /// <param name="shortcut">skrot slownika</param>
    /// <param name="name">nazwa slownika</param>
    /// <param name="owner">opis slownika/wlasciciel</param>
    public CDict(
      Guid requiredGuid,
      string shortcut,
      string name,
      string owner,
      IEnumerable<IExAttribute> exAtrributes
      )
    {
      // Public constructor for a new dictionary with a caller-chosen Guid. Unlike the internal
      // ones, it always creates a list, possibly empty, from exAtrributes, so a null sequence is
      // not accepted here.
      Id = new CIdentifier(requiredGuid);
      Shortcut = shortcut;
      Name = name;
      Owner = owner;
      // Active is derived from the main-dictionary element field when one is set, and is otherwise
      // true.
      m_bActive = elementInMainDict == null || elementInMainDict.Active;
      ElementType = ElementKindType.Dictionary;
      editableInUI = true;
      this.extendedAttributes = new List<CExAttribute>();
      foreach (IExAttribute item in exAtrributes)
        extendedAttributes.Add(new CExAttribute(item));
    }


    #region ICopyFrom Members

    /// <summary>
    /// Metoda wykonujaca kopiowanie ogolnych danych z obiektu podanego w przekazanym parametrze
    /// </summary>
    /// <param name="source">obiekt interfejsu ICopyFrom</param>
    public void CopyFrom(object source)
    {
      IDict srcDict = source as IDict;
      if (srcDict == null)
        throw new ArgumentException();
      // The base copy runs first so that Id exists before DictGuid, which writes into Id.GuidId,
      // is assigned below.
      base.CopyFrom(srcDict);

      // Copied into the field rather than through the CompleteRead setter, so copying does not
      // trigger the setter's bulk loading.
      m_bCompleteRead = srcDict.CompleteRead;
      DictGuid = srcDict.DictGuid;
      ElementType = ElementKindType.Dictionary;
      // Reading the source's DefaultElement, SuggestedElement and EmptyElement getters can make
      // the source complete its identifiers through element lookups.
      Type = srcDict.Type;
      HasAccount = srcDict.HasAccount;
      ChangesLogged = srcDict.ChangesLogged;
      DefaultElement = srcDict.DefaultElement;
      SuggestedElement = srcDict.SuggestedElement;
      EmptyElement = srcDict.EmptyElement;
      EditableInUI = srcDict.EditableInUI;

      // Active is copied with the element in the main dictionary, or into the local flag when the
      // source has no such element.
      if (!srcDict.IsElementInMainDictNull)
      {
        ElementInMainDict = srcDict.ElementInMainDict;
        Active = srcDict.Active;
      }
      else
      {
        ElementInMainDict = null;
        m_bActive = srcDict.Active;
      }

      // The Is...Null checks on the source avoid calling its getters when the slot is empty, since
      // those getters may start a database fetch. The ExtendedAttributes setter deep-copies each
      // attribute.
      ExtendedAttributes = srcDict.IsExtendedAttributesNull ? null : srcDict.ExtendedAttributes;

      // The instance setters clear the matching identifier field, so after these lines the
      // identifier is derived again from the copied instance's Id on its next read.
      if (!srcDict.IsDefaultElementInstanceNull)
        DefaultElementInstance = srcDict.DefaultElementInstance;

      if (!srcDict.IsSuggestedElementInstanceNull)
        SuggestedElementInstance = srcDict.SuggestedElementInstance;

      if (!srcDict.IsEmptyElementInstanceNull)
        EmptyElementInstance = srcDict.EmptyElementInstance;
    }

    #endregion ICopyFrom Members

    /// <summary>
    /// Metoda tworzaca i dodajaca do kolekcji extendedAttributes nowy obiekt klasy CExAttribut
    /// </summary>
    /// <param name="title">opis parametru</param>
    /// <param name="name">nazwa parametru</param>
    /// <param name="value">wartosc parametru</param>
    /// <param name="accessFlag">okresla czy jest przydzielony dostep do parametru</param>
    /// <param name="inheritedFlag">okresla czy dostep do parametru jest dziedziczony z innych slownikow</param>
    /// <returns>okresla czy parametr zostal dodany</returns>
    public bool AddExtendedAttribute(string title, string name, object value, bool accessFlag, bool inheritedFlag)
    {
      // Generates a fresh Guid for the new attribute and delegates to the full overload.
      return AddExtendedAttribute(title, name, value, accessFlag, Guid.NewGuid(), inheritedFlag);
    }

    /// <summary>
    /// Metoda tworzaca i dodajaca do kolekcji extendedAttributes nowy obiekt klasy CExAttribut
    /// </summary>
    /// <param name="title">opis parametru</param>
    /// <param name="name">nazwa parametru</param>
    /// <param name="value">wartosc parametru</param>
    /// <param name="accessFlag">okresla czy jest przydzielony dostep do parametru</param>
    /// <param name="guid">guid rekordu</param>
    /// <param name="inheritedFlag">okresla czy dostep do parametru jest dziedziczony z innych slownikow</param>
    /// <returns>okresla czy parametr zostal dodany</returns>
    public bool AddExtendedAttribute(string title, string name, object value, bool accessFlag, Guid guid, bool inheritedFlag)
    {
      // Reading the ExtendedAttributes property first gives it the chance to load attributes
      // lazily from the main-dictionary element. The private list is then checked for a name
      // clash. If both are null, a new empty list is created.
      if (this.ExtendedAttributes != null && extendedAttributes != null)
      {

        // Names are compared with string.Equals, so "Code" and "code" are different attributes. A
        // duplicate name makes the method return false without adding anything.
        foreach (CExAttribute attr in extendedAttributes)
          if (attr.Name.Equals(name))
            return false;
      }
      else
        extendedAttributes = new List<CExAttribute>();
      CExAttribute atr = new CExAttribute(title, name, value, accessFlag, guid, inheritedFlag);
      extendedAttributes.Add(atr);
      return true;
    }

    /// <summary>
    /// Metoda usuwajaca rozszerzony atrybut
    /// </summary>
    /// <param name="name">Nazwa usuwanego atrybutu</param>
    /// <returns>Czy operacja sie powiodla</returns>
    public bool RemoveExtendedAttribute(string name)
    {
      // Like AddExtendedAttribute, this touches the property first so that lazily loaded
      // attributes can be found.
      if (this.ExtendedAttributes != null && extendedAttributes != null)
      {
        bool found = false;
        CExAttribute foundAttr = null;
        // The loop does not stop at the first hit. With several attributes of the same name,
        // foundAttr ends up as the last one.
        foreach (CExAttribute attr in extendedAttributes)
          if (attr.Name.Equals(name))
          {
            found = true;
            foundAttr = attr;
          }
        if (found)
          return extendedAttributes.Remove(foundAttr);
      }
      return false;
    }
    /// <summary>
    /// Recreates the supplier when the NonSerialized field came back null after deserialization,
    /// and caches it for later calls.
    /// </summary>
    protected override IDaltedorDataSupplier GetDataSupplier() => m_cds ?? (m_cds = new CDictSupplier());

    #region IDataTarget Members

    /// <summary>
    /// Funkcja wczytujaca rekord do obiektu
    /// </summary>
    /// <param name="dr">obiekt zwierajacy wczytywany rekord</param>
    /// <param name="kols">informacje o kolumnach relacyjnej bazy danych (opcjonalne)</param>
    [ComVisible(false)]
    public bool Read(DbDataReader dr, Dictionary<string, string> kols)
    {
      // Each column is located by the table name followed by the column name. This lets one joined
      // row carry both the dictionary's columns and the columns of its main-dictionary element.
      DataSetStruct.DictionariesDataTable dataTable = Structs.Dictionaries;
      DataSetStruct.ElementsDataTable elementsTable = Structs.Elements;
      // The base reads the shared element-kind columns first. The rest of the method only fills
      // dictionary-specific state.
      base.Read(dr, kols);

      CElement elementInMainDict = new CElement();
      // A NULL element id means the row has no main-dictionary element. Otherwise the element is
      // built from the prefixed Elements columns, and its Active flag also becomes the
      // dictionary's local flag.
      if (!dr.IsDBNull(dr.GetOrdinal(elementsTable.TableName + elementsTable.ElementIdColumn.ColumnName)))
      {
        int myId = dr.GetInt32(dr.GetOrdinal(elementsTable.TableName + elementsTable.ElementIdColumn.ColumnName));
        Guid myGuid = dr.GetGuid(dr.GetOrdinal(elementsTable.TableName + elementsTable.GuidColumn.ColumnName));
        elementInMainDict.Id = new CIdentifier(myId, myGuid);
        elementInMainDict.Title = dr.GetString(dr.GetOrdinal(elementsTable.TableName + elementsTable.TitleColumn.ColumnName));
        elementInMainDict.Active = dr.GetBoolean(dr.GetOrdinal(elementsTable.TableName + elementsTable.ActiveColumn.ColumnName));
        elementInMainDict.AccountNo = dr.GetString(dr.GetOrdinal(elementsTable.TableName + elementsTable.AccountNoColumn.ColumnName));
        elementInMainDict.Description = dr.GetString(dr.GetOrdinal(elementsTable.TableName + elementsTable.DescriptionColumn.ColumnName));
        int kindId = dr.GetInt32(dr.GetOrdinal(elementsTable.TableName + elementsTable.ElementKindIdColumn.ColumnName));
        // The element's kind identifier pairs the integer kind id from the row with the main
        // dictionary's Guid.
        elementInMainDict.ElementKind = new CIdentifier(kindId, FDicts.GUID_MAIN_DICT);
        elementInMainDict.Shortcut = dr.GetString(dr.GetOrdinal(elementsTable.TableName + elementsTable.ShortcutColumn.ColumnName));
        elementInMainDict.ObjVer = dr.GetInt32(dr.GetOrdinal(elementsTable.TableName + elementsTable.ObjVerColumn.ColumnName));
        // Position is read through the indexer and Convert.ToInt32, so it accepts whatever numeric
        // type the provider returns for that column.
        elementInMainDict.Position = Convert.ToInt32(dr[elementsTable.TableName + elementsTable.PositionColumn.ColumnName]);
        this.elementInMainDict = elementInMainDict;
        m_bActive = elementInMainDict.Active;
      }
      else
        this.elementInMainDict = null;

      hasAccount = dr.GetBoolean(dr.GetOrdinal(dataTable.TableName + dataTable.HasAccountColumn.ColumnName));
      m_Type = (FDicts.DictsType)dr.GetInt32(dr.GetOrdinal(dataTable.TableName + dataTable.DictsTypeColumn.ColumnName));
      changesLogged = dr.GetBoolean(dr.GetOrdinal(dataTable.TableName + dataTable.ChangesLoggedColumn.ColumnName));
      // A NULL Guid column gives Guid.Empty, which DictGuid writes into Id.GuidId.
      DictGuid = dr.IsDBNull(dr.GetOrdinal(dataTable.TableName + dataTable.GuidColumn.ColumnName)) ? Guid.Empty : dr.GetGuid(dr.GetOrdinal(dataTable.TableName + dataTable.GuidColumn.ColumnName));
      // The three element references are read as Guid-only identifiers, or null on DBNull. Their
      // integer ids are filled in later by fillElementIdentifier when the properties are read.
      defaultElement = dr.IsDBNull(dr.GetOrdinal(dataTable.TableName + dataTable.DefaultElementIdColumn.ColumnName)) ? null :
        new CIdentifier(dr.GetGuid(dr.GetOrdinal(dataTable.TableName + dataTable.DefaultElementIdColumn.ColumnName)));
      suggestedElement = dr.IsDBNull(dr.GetOrdinal(dataTable.TableName + dataTable.SuggestedElementIdColumn.ColumnName)) ? null :
        new CIdentifier(dr.GetGuid(dr.GetOrdinal(dataTable.TableName + dataTable.SuggestedElementIdColumn.ColumnName)));
      emptyElement = dr.IsDBNull(dr.GetOrdinal(dataTable.TableName + dataTable.NonSetElementIdColumn.ColumnName)) ? null :
        new CIdentifier(dr.GetGuid(dr.GetOrdinal(dataTable.TableName + dataTable.NonSetElementIdColumn.ColumnName)));
      // Attributes are not in the row. Nulling the list lets the ExtendedAttributes getter fetch
      // them from the main-dictionary element on first access.
      extendedAttributes = null;
      editableInUI = dr.GetBoolean(dr.GetOrdinal(dataTable.TableName + dataTable.EditableInUIColumn.ColumnName));
      return true;
    }

    #endregion IDataTarget Members

    #region IDict Members

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie stanu wypelnienia obiektu danymi
    /// </summary>
    [Browsable(false)]
    public bool HasExtendedAttributes
    {
      // Goes through the property getter first, so asking this may trigger a lazy load. It is true
      // only when at least one attribute is present.
      get { return ExtendedAttributes != null && extendedAttributes != null && extendedAttributes.Count > 0; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie stanu aktywnosci
    /// </summary>
    [FilterableAttribute]
    [DisplayName("Aktywny")]
    [DataColumnName("ElementsActive")]
    public bool Active
    {
      // Reading ElementInMainDict can fetch the element from the database. When an element exists,
      // its flag wins over the local one.
      get => ElementInMainDict != null ? ElementInMainDict.Active : m_bActive;
      set
      {
        if (ElementInMainDict != null)
          elementInMainDict.Active = value;
        // The local flag is written in every case, so it stays correct if the main-dictionary
        // element is later removed.
        m_bActive = value;
      }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie typu slownika: bazowy, rozszerzony, wlasciwy
    /// </summary>
    [DisplayName("Typ słownika")]
    [ComVisible(false)]
    public FDicts.DictsType Type
    {
      get { return m_Type; }
      set { m_Type = value; }
    }

    /// <summary>
    /// Metoda zwraca informacje czy slownik posiada wlasne konto
    /// </summary>
    [DisplayName("Posiada konto")]
    public bool HasAccount
    {
      get { return hasAccount; }
      set { hasAccount = value; }
    }

    /// <summary>
    /// Metoda zwraca informacje czy slownik ma wlaczone logowanie zmian
    /// </summary>
    [DisplayName("Logowanie zmian")]
    public bool ChangesLogged
    {
      get { return changesLogged; }
      set { changesLogged = value; }
    }

    /// <summary>
    /// Metoda zwraca informacje czy lista rozszerzonych parametrow jest null
    /// </summary>
    public bool IsExtendedAttributesNull
    {
      // Looks only at the private list and never triggers loading, which is why CopyFrom uses it
      // before reading ExtendedAttributes.
      get { return extendedAttributes == null; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie tablicy wszystkich atrybutow rozszerzonych
    /// </summary>
    [DisplayName("Rozszerzone atrybuty")]
    public IExAttribute[] ExtendedAttributes
    {
      get
      {
        // Lazy load: it runs only before a complete read, for a dictionary that is not newly added
        // and has a non-empty Id, and only while no list is held. The attributes come from the
        // main-dictionary element and are copied in through the setter.
        if (!CompleteRead && !IsAdded() && extendedAttributes == null && !CIdentifier.IsNullOrEmpty(Id) && ElementInMainDict != null)
          ExtendedAttributes = ElementInMainDict.ExtendedAttributes;
        if (extendedAttributes == null)
        {
          // When no list could be obtained, the main dictionary itself reports an empty array,
          // while any other dictionary reports null.
          if (!CIdentifier.IsNullOrEmpty(Id))
          {
            if (Id.GuidId.Equals(FDicts.GUID_MAIN_DICT))
              return new IExAttribute[0];
          }
          return null;
        }
        // A new array is built on each call, so changing its length does not affect the
        // dictionary. The CExAttribute objects in it are the ones held in the list.
        List<IExAttribute> lstExAtr = new List<IExAttribute>();
        foreach (CExAttribute exAtr in extendedAttributes)
          lstExAtr.Add(exAtr);

        return lstExAtr.ToArray();
      }

      set
      {
        // Null resets the list so the lazy load can run again. Any other array is deep-copied,
        // attribute by attribute.
        if (value == null)
        {
          extendedAttributes = null;
          return;
        }
        extendedAttributes = new List<CExAttribute>();
        foreach (IExAttribute exAtrAdd in value)
          extendedAttributes.Add(new CExAttribute(exAtrAdd));
      }
    }

    public IList<IExAttribute> ExAttrElementsToRemove { get; set; } = null;

    /// <summary>
    /// Metoda sprwadza czy 2 przekazane jej obiekty extended Attributes sa identyczne(nie biora
    /// pod uwage ID i GUID obiektu tylko wszystkie pozostale pola)
    /// </summary>
    /// <param name="myAttributes">pierwsza tablica atrybutow</param>
    /// <param name="otherAttributes">druga tablica atrybutow</param>
    /// <returns>czy tablice atrybutow sa rowne</returns>
    public static bool AreExAttributesEqual(IExAttribute[] myAttributes, IExAttribute[] otherAttributes)
    {
      // A null array is treated as having length 0, so null and an empty array compare equal. For
      // example, null vs new IExAttribute[0] gives lengths 0 and 0, and the method returns true.
      int myAttributesLength = myAttributes == null ? 0 : myAttributes.Length;
      int otherAttributesLength = otherAttributes == null ? 0 : otherAttributes.Length;

      if (myAttributesLength != otherAttributesLength)
        return false;

      if (myAttributesLength == 0)
        return true;

      // Attributes are paired by ExAttributeGuid, not by position, and each pair must then satisfy
      // Equals. Because the lengths are already equal, a one-sided check finds every missing or
      // changed attribute, provided the Guids are unique. For example, [A(g1)] vs [B(g2)] returns
      // false because g1 is not found.
      foreach (CExAttribute myAttr in myAttributes)
      {
        IExAttribute otherAttr;
        _findExAttribute(myAttr.ExAttributeGuid, otherAttributes, out otherAttr);

        if (otherAttr == null || !myAttr.Equals(otherAttr))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Linear search that returns the first attribute with the given Guid, or null when the array
    /// is null, empty or has no match.
    /// </summary>
    private static void _findExAttribute(Guid atrGuid, IExAttribute[] otherAttributes, out IExAttribute foundExAttribute)
    {
      foundExAttribute = null;
      if (otherAttributes == null || otherAttributes.Length == 0)
        return;
      foreach (IExAttribute otherAttr in otherAttributes)
        if (otherAttr.ExAttributeGuid == atrGuid)
        {
          foundExAttribute = otherAttr;
          return;
        }
      return;
    }

    /// <summary>
    /// Completes a half-known identifier in place. It changes the caller's field, so the result is
    /// kept.
    /// </summary>
    private void fillElementIdentifier(IIdentifier iid)
    {
      if (!CIdentifier.IsNullOrEmpty(iid))
      {
        // Does nothing when both the Local and Global kind bits are set. With only Global set, the
        // integer id is looked up from the Guid. Otherwise (Local only, or neither bit set) the
        // Guid is looked up from the integer id.
        if ((iid.Kind & (IdentifierKind.Local | IdentifierKind.Global)) != (IdentifierKind.Local | IdentifierKind.Global))
        {
          if ((iid.Kind & IdentifierKind.Global) == IdentifierKind.Global)
          {
            int elementId;
            // If the lookup does not succeed, the identifier is left as it was.
            if (FElements.GetElementIdFromGuid(iid.GuidId, out elementId).Success)
              iid.IntId = elementId;
          }
          else
          {
            Guid elementGuid;
            if (FElements.GetElementGuidFromId(iid.IntId, out elementGuid).Success)
              iid.GuidId = elementGuid;
          }
        }
      }
    }

    private CIdentifier defaultElement;
    private CIdentifier suggestedElement;
    private CIdentifier emptyElement;
    private CElement defaultElementInstance;
    private CElement suggestedElementInstance;
    private CElement emptyElementInstance;
    private CElement elementInMainDict;
    private bool editableInUI;
    /// <summary>
    /// The three Readed flags record that an instance lookup was tried for the current identifier.
    /// This keeps a lookup that returned no element from being repeated on every read.
    /// </summary>
    private bool m_defaultElementInstanceReaded = false;
    private bool m_suggestedElementInstanceReaded = false;
    private bool m_emptyElementInstanceReaded = false;

    /// <summary>
    /// Odczytuje i ustawia id wartosci domyslnej ze slownika
    /// </summary>
    [DisplayName("Domyślny element")]
    public IIdentifier DefaultElement
    {
      get
      {
        // When only an instance was assigned, the identifier is rebuilt from the instance's Id.
        // This is how the identifier comes back after the instance setter cleared it.
        if (defaultElement == null && defaultElementInstance != null && !CIdentifier.IsNullOrEmpty(defaultElementInstance.Id))
        {
          defaultElement = new CIdentifier(defaultElementInstance.Id);
        }

        fillElementIdentifier(defaultElement);

        return defaultElement;
      }

      set
      {
        // The identifier is copied. A cached instance is kept only while it still matches the new
        // identifier; otherwise it is dropped and the Readed flag is reset so the next instance
        // read fetches the element again.
        defaultElement = value != null ? new CIdentifier(value) : null;
        if (defaultElementInstance != null)
        {
          if (defaultElement == null || !defaultElement.Equals(defaultElementInstance.Id))
          {
            defaultElementInstance = null;
            m_defaultElementInstanceReaded = false;
          }
        }
      }
    }

    /// <summary>
    /// Metoda zwraca informacje czy instancja domyślnego elementu jest null
    /// </summary>
    public bool IsDefaultElementInstanceNull
    {
      get { return defaultElementInstance == null; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie instancji elementu domyslnego
    /// </summary>
    [DisplayName("Instancja domyślnego elementu")]
    public IElement DefaultElementInstance
    {
      get
      {
        // Fetches the element once for the current identifier through FElements.GetElement. A null
        // result still sets the flag, so the property returns null without trying again until the
        // identifier changes.
        if ((defaultElementInstance == null) && (!CIdentifier.IsNullOrEmpty(defaultElement)) && (!m_defaultElementInstanceReaded))
        {
          IElement element;
          EVRIVIKUtility.Verify(FElements.GetElement(defaultElement, out element));
          m_defaultElementInstanceReaded = true;
          defaultElementInstance = element != null ? new CElement(element) : null;
        }
        return defaultElementInstance;
      }
      set
      {
        // Stores a copy of the element and clears the identifier, which the DefaultElement getter
        // will then derive from this instance's Id.
        defaultElementInstance = value != null ? new CElement(value) : null;
        m_defaultElementInstanceReaded = false;
        defaultElement = null;
      }
    }

    /// <summary>
    /// Odczytuje i ustawia id wartosci sugerowanej ze slownika
    /// </summary>
    [DisplayName("Sugerowany element")]
    public IIdentifier SuggestedElement
    {
      get
      {
        // Same scheme as DefaultElement: the identifier is derived from an assigned instance when
        // it is missing, and then completed through fillElementIdentifier.
        if (suggestedElement == null && suggestedElementInstance != null && !CIdentifier.IsNullOrEmpty(suggestedElementInstance.Id))
        {
          suggestedElement = new CIdentifier(suggestedElementInstance.Id);
        }

        fillElementIdentifier(suggestedElement);

        return suggestedElement;
      }

      set
      {
        // A new identifier that does not match the cached instance drops that instance and allows
        // a fresh lookup.
        suggestedElement = value != null ? new CIdentifier(value) : null;
        if (suggestedElementInstance != null)
        {
          if (suggestedElement == null || !suggestedElement.Equals(suggestedElementInstance.Id))
          {
            suggestedElementInstance = null;
            m_suggestedElementInstanceReaded = false;
          }
        }
      }
    }

    /// <summary>
    /// Metoda zwraca informacje czy instancja sugerowanego elementu jest null
    /// </summary>
    public bool IsSuggestedElementInstanceNull
    {
      get { return suggestedElementInstance == null; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie instancji elementu sugerowanego
    /// </summary>
    [DisplayName("Instancja sugerowanego elementu")]
    public IElement SuggestedElementInstance
    {
      get
      {
        // Loads at most once per identifier; the flag blocks further tries after a lookup returned
        // no element.
        if ((suggestedElementInstance == null) && (!CIdentifier.IsNullOrEmpty(suggestedElement)) && (!m_suggestedElementInstanceReaded))
        {
          IElement element;
          EVRIVIKUtility.Verify(FElements.GetElement(suggestedElement, out element));
          m_suggestedElementInstanceReaded = true;
          suggestedElementInstance = element != null ? new CElement(element) : null;
        }
        return suggestedElementInstance;
      }
      set
      {
        // Assigning an instance clears the identifier so that the getter derives it from this
        // instance.
        suggestedElementInstance = value != null ? new CElement(value) : null;
        m_suggestedElementInstanceReaded = false;
        suggestedElement = null;
      }
    }

    /// <summary>
    /// Odczytuje i ustawia id wartosci nieokreslonej ze slownika.
    /// </summary>
    [DisplayName("Element nieokreślony")]
    public IIdentifier EmptyElement
    {
      get
      {
        // Same scheme as DefaultElement: the identifier is derived from an assigned instance when
        // it is missing, and then completed through fillElementIdentifier.
        if (emptyElement == null && emptyElementInstance != null && !CIdentifier.IsNullOrEmpty(emptyElementInstance.Id))
        {
          emptyElement = new CIdentifier(emptyElementInstance.Id);
        }

        fillElementIdentifier(emptyElement);

        return emptyElement;
      }

      set
      {
        // A changed identifier invalidates a mismatching cached instance and resets its lookup
        // flag.
        emptyElement = value != null ? new CIdentifier(value) : null;
        if (emptyElementInstance != null)
        {
          if (emptyElement == null || !emptyElement.Equals(emptyElementInstance.Id))
          {
            emptyElementInstance = null;
            m_emptyElementInstanceReaded = false;
          }
        }
      }
    }

    /// <summary>
    /// Metoda zwraca informacje czy instancja elementu nieokreslonego jest null
    /// </summary>
    public bool IsEmptyElementInstanceNull
    {
      get { return emptyElementInstance == null; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie instancji elementu nieustalonego
    /// </summary>
    [DisplayName("Instancja nieokreślonego elementu")]
    public IElement EmptyElementInstance
    {
      get
      {
        // Loads at most once per identifier, as for the other two element slots.
        if ((emptyElementInstance == null) && (!CIdentifier.IsNullOrEmpty(emptyElement)) && (!m_emptyElementInstanceReaded))
        {
          IElement element;
          EVRIVIKUtility.Verify(FElements.GetElement(emptyElement, out element));
          m_emptyElementInstanceReaded = true;
          emptyElementInstance = element != null ? new CElement(element) : null;
        }
        return emptyElementInstance;
      }
      set
      {
        // Assigning an instance clears the identifier so that the getter derives it from this
        // instance.
        emptyElementInstance = value != null ? new CElement(value) : null;
        m_emptyElementInstanceReaded = false;
        emptyElement = null;
      }
    }

    /// <summary>
    /// Metoda zwraca informacje czy element w glownym slowniku jest null
    /// </summary>
    public bool IsElementInMainDictNull
    {
      get { return elementInMainDict == null; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie elementu w slowniku głównym
    /// </summary>
    [DisplayName("Element głównego słownika")]
    public IElement ElementInMainDict
    {
      get
      {
        // Lazy fetch through FDicts.GetDictsElement, written directly into the field, under the
        // same conditions as the attribute load. No flag records a failed lookup, so a null result
        // is queried again on each read.
        if (!CompleteRead && !IsAdded() && elementInMainDict == null && !CIdentifier.IsNullOrEmpty(Id))
          EVRIVIKUtility.Verify(FDicts.GetDictsElement(Id, out elementInMainDict));
        return elementInMainDict;
      }
      set
      {
        // Stores a copy, so changes to the caller's element do not reach this dictionary.
        elementInMainDict = value != null ? new CElement(value) : null;
      }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie i ustawianie guida rekordu w slowniku
    /// </summary>
    [Browsable(false)]
    public Guid DictGuid
    {
      // The dictionary Guid is not a separate field; it is the Guid half of Id.
      get { return Id.GuidId; }
      // Guid.Empty is stored as is. Any other value is stored as a new Guid with the same value.
      internal set { Id.GuidId = value != Guid.Empty ? new Guid(value.ToString()) : Guid.Empty; }
    }

    [
    FilterableAttribute,
    DisplayName("Edytowalny")
    ]
    public bool EditableInUI
    {
      get { return editableInUI; }
      set { editableInUI = value; }
    }

    [
    Browsable(false)
    ]
    public override EFillStatus FillStatus
    {
      get
      {
        // NotFilled when the base is not filled, or when Id or Shortcut is missing.
        if (base.FillStatus == EFillStatus.NotFilled || CIdentifier.IsNullOrEmpty(Id) || string.IsNullOrEmpty(Shortcut))
          return EFillStatus.NotFilled;

        // RootFilled when anything loaded lazily is still missing or not fully filled: the
        // attribute list, the main-dictionary element, or an instance for any element identifier
        // that is set. For example, a dictionary whose DefaultElement is set but whose default
        // instance was never loaded reports RootFilled.
        if (base.FillStatus == EFillStatus.RootFilled || extendedAttributes == null || elementInMainDict == null || elementInMainDict.FillStatus != EFillStatus.Filled ||
            (!CIdentifier.IsNullOrEmpty(defaultElement) && (defaultElementInstance == null || defaultElementInstance.FillStatus != EFillStatus.Filled)) ||
            (!CIdentifier.IsNullOrEmpty(suggestedElement) && (suggestedElementInstance == null || suggestedElementInstance.FillStatus != EFillStatus.Filled)) ||
            (!CIdentifier.IsNullOrEmpty(emptyElement) && (emptyElementInstance == null || emptyElementInstance.FillStatus != EFillStatus.Filled)))
          return EFillStatus.RootFilled;

        return EFillStatus.Filled;
      }
    }

    private bool m_bCompleteRead = false;

    [
    Browsable(false)
    ]
    public override bool CompleteRead
    {
      get { return m_bCompleteRead; }
      set
      {
        // The base flag is set first, but the loads below see this class's CompleteRead, which
        // still returns the old value. That is why the lazy getters can run here.
        base.CompleteRead = value;
        if (value && !m_bCompleteRead)
        {
          // Reading each property runs its lazy load before the flag turns true. Child elements
          // are then marked complete as well. m_bCompleteRead must only be updated afterwards, or
          // the getters would skip their loads.
          if (!CIdentifier.IsNullOrEmpty(Id))
          {
            _ = ExtendedAttributes;
            _ = DefaultElement;
            _ = SuggestedElement;
            _ = EmptyElement;
            if (ElementInMainDict != null)
              ElementInMainDict.CompleteRead = true;
            if (DefaultElementInstance != null)
              DefaultElementInstance.CompleteRead = true;
            if (SuggestedElementInstance != null)
              SuggestedElementInstance.CompleteRead = true;
            if (EmptyElementInstance != null)
              EmptyElementInstance.CompleteRead = true;
          }
          else
            if (extendedAttributes == null)
            extendedAttributes = new List<CExAttribute>();
        }
        m_bCompleteRead = value;
      }
    }

    /// <summary>
    /// Metoda porownujaca slownik z podanym obiektem
    /// </summary>
    /// <param name="obj">Porownywany obiekt</param>
    /// <param name="result">Wynik porownania</param>
    /// <returns>IResult</returns>
    protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
    {
      // Validation errors, a null obj or a non-IDict object are collected in the result, and in
      // those cases no comparison runs and result stays false.
      result = false;
      CResult retVal = EVRIVIKParamsValidator.Validate("OnCompare",
        new CParamValidator("obj", obj));

      IDict idd = obj as IDict;

      if (idd == null)
        retVal.Add(new ArgumentException(FDictsResources.ObjectToCompareInvalidType));

      // The actual comparison is done by FDicts.CompareDicts, and its result is merged into the
      // returned CResult.
      if (retVal.Success)
        retVal.Add(FDicts.CompareDicts(this, idd, out result));

      return retVal;
    }
    #endregion IDict Members


    #region ICatalog Members
    /// <summary>
    /// Metoda odpowiadajaca za zwracanie statusu zatwierdzenia
    /// </summary>
    [DisplayName("Zatwierdzony")]
    public bool HasRef
    {
      // A dictionary never reports references. HasRef, HasRefHasBeenSet and RefApps return
      // constant values.
      get { return false; }
    }

    /// <summary>
    /// Metoda zwraca true jeśli obiekt ma wartość statusu obiektu
    /// </summary>
    public bool HasRefHasBeenSet
    {
      get { return false; }
    }

    /// <summary>
    /// Metoda odpowiadajaca za zwracanie aplikacji używających słownika, rozdzielonych znakiem ';'
    /// </summary>
    public string RefApps
    {
      get { return String.Empty; }
    }
    #endregion ICatalog Members

    #region XML Support
    protected override void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
    {
      // Property getters are used, so exporting may trigger the lazy loads. Active also comes from
      // the main-dictionary element when one exists.
      XmlTransportHelper.ExportElementSimple(writer, "Active", Active, options);
      XmlTransportHelper.ExportElementSimple(writer, "ChangesLogged", ChangesLogged, options);
      XmlTransportHelper.ExportElementSimple(writer, "DefaultElement", DefaultElement, options);
      XmlTransportHelper.ExportElementSimple(writer, "EmptyElement", EmptyElement, options);
      XmlTransportHelper.ExportElementSimple(writer, "HasAccount", HasAccount, options);
      XmlTransportHelper.ExportElementSimple(writer, "SuggestedElement", SuggestedElement, options);
      XmlTransportHelper.ExportElementSimple(writer, "Type", Type, options);
      XmlTransportHelper.ExportElementSimple(writer, "DictGuid", DictGuid, options);
      XmlTransportHelper.ExportElementSimple(writer, "EditableInUI", EditableInUI, options);

      // Attributes are written as an ExtendedAttributes wrapper holding one ExtendedAttribute node
      // each. ImportFromXmlBody relies on this nesting.
      XmlTransportHelper.ExportElementsSimple(writer, "ExtendedAttributes", "ExtendedAttribute", ExtendedAttributes, options);

      // Base fields are written after the dictionary's own fields.
      base.ExportToXmlBody(writer, options);
    }

    /// <summary>
    /// Reads nodes until the reader is exhausted and matches element names in lower case, so name
    /// matching ignores case.
    /// </summary>
    protected override void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
    {
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          switch (reader.Name.ToLower())
          {
            case "active":
              // The imported Active value goes only into the local flag, not into any
              // main-dictionary element.
              m_bActive = Convert.ToBoolean(reader.ReadString());
              break;

            case "changeslogged":
              changesLogged = Convert.ToBoolean(reader.ReadString());
              break;

            case "defaultelement":
              defaultElement = XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
              break;

            case "emptyelement":
              emptyElement = XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
              break;

            case "hasaccount":
              hasAccount = Convert.ToBoolean(reader.ReadString());
              break;

            case "suggestedelement":
              suggestedElement = XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
              break;

            case "type":
              m_Type = XmlTransportHelper.ImportElementSimple<FDicts.DictsType>(reader, options);
              break;

            case "dictguid":
              // Goes through the DictGuid setter, so the value lands in Id.GuidId.
              DictGuid = XmlTransportHelper.ImportElementSimple<Guid>(reader, options);
              break;

            case "editableinui":
              editableInUI = Convert.ToBoolean(reader.ReadString());
              break;

            case "extendedattributes":
              // The wrapper node must come before its items: it creates the list that the
              // ExtendedAttribute case adds to.
              extendedAttributes = new List<CExAttribute>();
              break;

            case "extendedattribute":
              extendedAttributes.Add(XmlTransportHelper.ImportElementSubtree<CExAttribute>(reader, options));
              break;

            default:
              // Names not handled here are passed to ImportFromXmlSingleNode.
              ImportFromXmlSingleNode(reader, options);
              break;
          }
        }
        // Set after every node read. It marks imported data as complete, so later property reads
        // do not start database lookups.
        m_bCompleteRead = true;
      }
    }
    #endregion

    /// <summary>
    /// Shows the dictionary by its Name.
    /// </summary>
    public override string ToString() => Name;
  }
}
