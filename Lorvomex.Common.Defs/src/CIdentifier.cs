namespace Lorvomex.Common.Defs
{
  using Lorvomex.Common.Resources;
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  #region CIdentifier
  /// <summary>
  /// Unikalny identyfikator w systemie Lorvomex.
  /// </summary>
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [TypeConverter(typeof(AllTypeConverter))]
  [ProgId("LorvomexCOM.CIdentifier.20.0")]
  [ComVisible(true)]
  public class CIdentifier : IIdentifier, IComparable, ICopyFrom
  {
    #region Constants
    public const string EMPTY = "<niezdefiniowany>";

    private const string LUID = "LUID:";
    private const string GUID = "GUID:";
    #endregion

    private static readonly IIdentifier EmptyValue = new CIdentifier(-1, Guid.Empty);

    private int intId;
    private Guid guidId;

    /// <summary>
    /// Zwraca wskaźnik z pustym identyfikatorem.
    /// </summary>
    public static CIdentifier Empty
    {
      // A new instance is returned on every access, so callers may change it without altering the
      // shared EmptyValue.
      get { return new CIdentifier(EmptyValue); }
    }

    /// <summary>
    /// Na podstawie stringa tworzy identyfikator. Rzuca wyjątkiem w razie niespełnienia kontraktu.
    /// </summary>
    /// <param name="value">Wartość w formacie jeden z formatów: 
    /// [LUID:]<wartość int> 
    /// [Guid:]<wartość Guid>
    /// <wartość int>; <wartość Guid>
    /// <wartość Guid>; <wartość int>
    /// </param>
    public CIdentifier(string value)
    {
      try
      {
        // The fields start out empty so that an input of EMPTY or blank text leaves an empty
        // identifier.
        CIdentifier empty = Empty;
        intId = empty.IntId;
        guidId = empty.GuidId;

        value = value.Trim().ToLower();
        if (value == EMPTY.ToLower() || value == string.Empty)
          return;

        // The separators are checked in order, so ";" wins when both are present.
        string[] delim = new string[] { ";", "," };
        bool complex = false;
        string delimiter = string.Empty;
        foreach (string d in delim)
          if (value.Contains(d))
          {
            complex = true;
            delimiter = d;
            break;
          }

        if (!complex)
        {
          IdentifierKind k;
          if (_TryFromUnknown(value, out k))
            if (k != IdentifierKind.None)
              return; // OK
          throw new FormatException(); //be caught just below
        }

        // Only two parts are allowed, one per kind; "a;b;c" fails here, but a single non-empty
        // part such as "5;" passes this check and then simple[1] throws, which the catch below
        // turns into a FormatException as well.
        string[] simple = value.Split(new string[] { delimiter }, StringSplitOptions.RemoveEmptyEntries);
        if (simple.Length > 2)
          throw new FormatException(); //be caught just below

        bool isOk = false;
        IdentifierKind k0, k1;
        if (_TryFromUnknown(simple[0], out k0))
          if (k0 != IdentifierKind.None)
            isOk = true;
        if (_TryFromUnknown(simple[1], out k1))
          if (k1 != IdentifierKind.None)
            isOk = true;
        if (!isOk)
          throw new FormatException(); //be caught just below
        // Two parts of the same kind are rejected, so "1;2" fails; the result must carry one local
        // and one global value. Both parts have already been written into the fields by
        // _TryFromUnknown.
        if (k0 == k1)
          throw new FormatException(); //be caught just below
      }
      catch
      {
        // Every failure, including a NullReferenceException from Trim on a null value, surfaces as
        // this FormatException, so callers only need to catch one exception type.
        throw new FormatException(EVRIVIKUtility.FormatString(FConfigResources.EX_CIDENTIFIER_FORMAT, (value != null ? value : "<null>")));
      }
    }

    private bool _TryFromUnknown(string value, out IdentifierKind kind)
    {
      kind = IdentifierKind.None;

      int i;
      // The int is tried first, so text that parses as both an int and a Guid becomes Local.
      if (_TryFromInt(value, out i))
      {
        this.intId = i;
        kind = IdentifierKind.Local;
        return true;
      }

      Guid g;
      if (_TryFromGuid(value, out g))
      {
        this.guidId = g;
        kind = IdentifierKind.Global;
        return true;
      }
      return (kind != IdentifierKind.None);
    }

    private bool _TryFromInt(string inValue, out int outValue)
    {
      outValue = -1;
      // The input is already lowercased by the constructor, but this is lowercased again because
      // GuidIdString passes raw text straight to _TryFromGuid.
      inValue = inValue.ToLower().Replace(LUID.ToLower(), string.Empty).Trim();
      return int.TryParse(inValue, out outValue);
    }

    private bool _TryFromGuid(string inValue, out Guid outValue)
    {
      outValue = Guid.Empty;
      inValue = inValue.ToLower().Replace(GUID.ToLower(), string.Empty).Trim();
      try
      {
        outValue = new Guid(inValue);
        return true;
      }
      catch { return false; }
    }



    /// <summary>
    /// Konstruktor tworzący pusty identyfikator.
    /// </summary>
    public CIdentifier()
      : this(CIdentifier.Empty)
    {
    }

    /// <summary>
    /// Konstruktor kopiujący wskaźnik.
    /// </summary>
    /// <param name="srcId">Kopiowany wskaźnik.</param>
    public CIdentifier(IIdentifier srcId)
    {
      if (srcId != null)
      {
        CopyFrom(srcId);
      }
      else
      {
        // A null source yields an empty identifier rather than an exception.
        CopyFrom(CIdentifier.Empty);
      }
    }

    /// <summary>
    /// Konstruktor tworzący wskaźnik o dowolyn wartości
    /// </summary>
    /// <param name="intId">Numer zadeklarowany jako Id fizyczny</param>
    /// <param name="guidId">Numer zadeklarowany jako Id logiczny</param>
    public CIdentifier(int intId, Guid guidId)
    {
      this.intId = intId;
      this.guidId = guidId;
    }

    public CIdentifier(Guid guidId)
      : this(-1, guidId)
    {
    }

    /// <summary>
    /// Pobiera i ustawia wartośc numeryczną wsaźnika
    /// </summary>
    [DisplayName("Lokalny identyfikator")]
    public int IntId
    {
      get { return intId; }
      set { intId = value; }
    }

    /// <summary>
    /// Pobiera i ustawia wartośc Guid wsaźnika
    /// </summary>
    [DisplayName("Globalny identyfikator")]
    public Guid GuidId
    {
      get { return guidId; }
      set { guidId = value; }
    }

    #region IComparable Members
    /// <summary>
    /// Comparer używany w algorytmie sortowania.
    /// </summary>
    /// <param name="obj">Obiekt do porównania.</param>
    /// <returns>Wartość int.</returns>
    [ComVisible(false)]
    public int CompareTo(object obj)
    {
      if (obj == null)
        return 1;

      IIdentifier src = obj as IIdentifier;

      if (src == null)
        return 1;

      if (Kind == IdentifierKind.None && src.Kind == IdentifierKind.None)
        return 0;

      // When both sides carry a Guid, only the Guids are compared and IntId is ignored; for
      // example (5, G) and (7, G) give 0.
      if ((Kind & IdentifierKind.Global) == IdentifierKind.Global && (src.Kind & IdentifierKind.Global) == IdentifierKind.Global)
        return GuidId.CompareTo(src.GuidId);

      if ((Kind & IdentifierKind.Local) == IdentifierKind.Local)
      {
        if ((src.Kind & IdentifierKind.Local) == IdentifierKind.Local)
          return IntId.CompareTo(src.IntId);
      }

      // Mixed kinds fall back to comparing IntId, so a Guid-only identifier (-1) sorts before any
      // local one.
      return IntId.CompareTo(src.IntId);
    }
    #endregion

    public static bool IsNullOrEmpty(IIdentifier iid)
    {
      if (iid == null)
        return true;

      if (iid.Equals(CIdentifier.EmptyValue))
        return true;

      return false;
    }

    public override bool Equals(object obj)
    {
      IIdentifier src = obj as IIdentifier;
      if (src != null)
      {
        if (Kind == IdentifierKind.None && src.Kind == IdentifierKind.None)
          return true;
        
        if ((Kind & IdentifierKind.Global) == IdentifierKind.Global && (src.Kind & IdentifierKind.Global) == IdentifierKind.Global)
          return (GuidId == src.GuidId);

        // Local ids are equal only when both are non-negative, matching what Kind reports as Local.
        return (Kind & IdentifierKind.Local) == IdentifierKind.Local && (src.Kind & IdentifierKind.Local) == IdentifierKind.Local
          && IntId == src.IntId && IntId >= 0 && src.IntId >= 0;
      }
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
      // The hash follows the same priority as Equals: identifiers that match by Guid must hash the
      // same whatever their IntId.
      if ((Kind & IdentifierKind.Global) == IdentifierKind.Global)
        return guidId.GetHashCode();

      return intId.GetHashCode();
    }

    public static bool operator ==(CIdentifier i1, CIdentifier i2)
    {
      if ((object)i1 != null)
        return i1.Equals(i2);

      return (object)i2 == null || i2.Equals(i1);
    }

    public static bool operator !=(CIdentifier i1, CIdentifier i2)
    {
      return !(i1 == i2);
    }

    /// <summary>
    /// Konweruje string do pojedynczego identyfikatora.
    /// </summary>
    /// <param name="value">Vartość do konwersji.</param>
    /// <returns>Identyfiator.</returns>
    public static implicit operator CIdentifier(string value)
    {
      return new CIdentifier(value);
    }

    /// <summary>
    /// Operator explicit. Konwertuje identyfikator do stringa.
    /// </summary>
    public static explicit operator string(CIdentifier value)
    {
      if (value == null)
        throw new ArgumentNullException();

      return value.ToString();
    }

    // Problemy z operator explicit oraz regułami binding C#
    public static CIdentifier FromString(string value)
    {
      return (CIdentifier)value;
    }

    /// <summary>
    /// Zwraca Guid w formacie String
    /// </summary>
    public string GuidIdString
    {
      get { return this.GuidId.ToString(); }
      set
      {
        Guid g;
        if (!_TryFromGuid(value, out g))
          throw new FormatException();

        this.GuidId = g;
      }
    }

    public override string ToString()
    {
      // Any identifier with no local and no global part prints as EMPTY, which the string
      // constructor parses back to an empty identifier.
      if (Equals(CIdentifier.Empty))
        return CIdentifier.EMPTY;

      // Prints as "LUID: 5; GUID: <guid>"; the string constructor accepts this form because the
      // prefixes are stripped and each part is trimmed.
      return EVRIVIKUtility.FormatString("{2} {0}; {3} {1}", intId, guidId, LUID, GUID);
    }

    [Browsable(false)]
    public IdentifierKind Kind
    {
      get
      {
        IdentifierKind kind = IdentifierKind.None;
        // Zero counts as a valid local id, so only negative values mean no local part; -1 is the
        // marker used by Empty and by the Guid-only constructor.
        if (this.intId >= 0)
          kind |= IdentifierKind.Local;
        if (this.guidId != Guid.Empty)
          kind |= IdentifierKind.Global;

        return kind;
      }
    }

    #region ICopyFrom Members
    public virtual void CopyFrom(object source)
    {
      IIdentifier src = source as IIdentifier;
      if (src != null)
      {
        this.IntId = src.IntId;
        this.GuidId = src.GuidId;
      }
    }
    #endregion
  }
  #endregion
}
