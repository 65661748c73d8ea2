using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Tree
{
  /// <summary>
  /// Klasa <b>CTree</b> reprezentuje pojedyncze drzewo.
  /// </summary>
  [Serializable]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ProgId("LorvomexCOM.CTree.20.0")]
  public class CTree : _CDataTargetFasade, ITree, IDRInterpreter
  {
    #region Data Source
    /// <summary>
    /// The supplier routes new, get, save, validate and remove for this object to the FTree
    /// methods.
    /// </summary>
    CTreeSupplier m_ccs = new CTreeSupplier();

    protected override IDaltedorDataSupplier GetDataSupplier()
    {
      return this.m_ccs;
    }

    class CTreeSupplier : CDataSupplierOO<ITree>
    {
      public CTreeSupplier() : base(FTree.NewTree,
        FTree.GetTree, FTree.SaveTree, FTree.ValidateTree, FTree.RemoveTree) { }
    }
    #endregion 

    #region Members
    IIdentifier id;
    string name;
    IIdentifier root;

    bool bCompleteRead;

    #endregion

    #region Constructor
    /// <summary>
    /// Inicjuje nowy obiekt klasy <b>CTree</b> domyślnymi wartościami.
    /// </summary>
    public CTree()
      : base()
    {
      this.Id = CIdentifier.Empty;
      this.Name = string.Empty;
      this.root = null;
    }

    /// <summary>
    /// Kopiuje do nowego obiektu klasy <b>CTree</b> wartości z przekazanych argumentów.
    /// </summary>
    /// <param name="id">ID drzewa.</param>
    /// <param name="name">Nazwa drzewa.</param>
    public CTree(int id, string name)
      : base()
    {
      this.Id = new CIdentifier(id, System.Guid.NewGuid());
      this.Name = name;
      this.root = null;
    }

    /// <summary>
    /// Kopiuje do nowego obiektu klasy <b>CTree</b> wartości z przekazanych argumentów.
    /// </summary>
    /// <param name="id">ID drzewa.</param>
    /// <param name="treeGuid">Identyfikator guid drzewa.</param>
    /// <param name="name">Nazwa drzewa.</param>
    public CTree(int id, Guid treeGuid, string name)
      : base()
    {
      this.Id = new CIdentifier(id, treeGuid);
      this.Name = name;
      this.root = null;
    }

    /// <summary>
    /// Kopiuje do nowego obiektu klasy <b>CTree</b> wartości z przekazanej struktury <b>Tree</b>.
    /// </summary>
    /// <param name="iTree">Referencja do interfejsu ITree.</param>
    public CTree(ITree iTree)
      : this(iTree.Id.IntId, iTree.Id.GuidId, iTree.Name)
    {
    }

    /// <summary>
    /// Kopiuje do nowego obiektu klasy <b>CTree</b> wartości z wiersza tabeli <b>System.Data.DataTable</b>.
    /// </summary>
    /// <param name="row">Wiersz tabeli danych zawierający informacje o drzewie.</param>
    public CTree(DSTree.TreeRow row)
      : this(row.Id, row.Guid, row.Name)
    {
    }
    #endregion

    #region _CDataTargetFasade implementation
    /// <summary>
    /// Pobiera lub ustawia identyfikator drzewa.
    /// </summary>
    public override IIdentifier Id
    {
      get
      {
        return this.id;
      }
      set
      {
        // The value is wrapped in a new CIdentifier, so later changes to the caller's object are
        // not seen here.
        this.id = new CIdentifier( value );
      }
    }
    #endregion   

    #region ITree implementation
    /// <summary>
    /// Pobiera lub ustawia nazwę drzewa.
    /// </summary>
    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    /// <summary>
    /// Pobiera lub ustawia identyfikator głównego węzła drzewa.
    /// </summary>
    public IIdentifier Root
    {
      get
      {
        // The root is looked up on first read, and a failed lookup goes through EVRIVIKUtility.Verify;
        // assigning Root avoids the lookup.
        if (null == this.root)
        {
          EVRIVIKUtility.Verify(FTree.GetRootID(this.id, out this.root));
        }
        return this.root;
      }
      set
      {
        this.root = value;
      }
    }

    public override bool CompleteRead
    {
      get
      {
        return this.bCompleteRead;
      }
      // Setting true only reads from the database once, and only for a non-empty identifier whose
      // kind includes TreeId. The flag is set to true even when no read was done.
      set
      {
        // just setting to false doesn't cause any problems
        if (!value)
        {
          this.bCompleteRead = false;
        }
        else if (!this.bCompleteRead)
        {
          if (!CIdentifier.IsNullOrEmpty(this.Id) && ((this.Id.Kind & SSIdentifierKind.TreeId) != SSIdentifierKind.INVALID ))
          {
            // this triggers a "DB-read" of the complete object state
            base.CompleteRead = true;
            // Reading Root forces the root lookup so the object is fully loaded.
            var dummy = this.Root;
          }

          this.bCompleteRead = true;
        }
      }
    }
    #endregion 

    #region System.Object overrides
    /// <summary>
    /// Zwraca łańcuch znaków opisujący bieżący obiekt klasy <b>CTree</b>.
    /// </summary>
    /// <returns>Łańcuch opisujący bieżący obiekt <b>CTree</b>.</returns>
    public override string ToString()
    {
      return this.Name;
    }
    #endregion
    
    #region IComparable implementation
    /// <summary>
    /// Definiuje sposób porównania tego obiektu i innego obiektu implementującego
    /// interfejs <b>IDataTargetFasade</b>.
    /// </summary>
    /// <param name="obj">Obiekt do porównania.</param>
    /// <returns>Wynik porównania: true - sprawdzenie przebiegło pomyślnie, false - sprawdzenie zakończone niepowodzeniem.</returns>
    protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
    {
      result = false;
      // Type mismatches are added to the result instead of being thrown; the comparison only runs
      // when no error was recorded.
      CResult r = EVRIVIKParamsValidator.Validate(MethodInfo.GetCurrentMethod().Name, new CParamValidator("obj", obj));
      ITree T = obj as ITree;
      if (null == T)
      {
        r.Add(new ArgumentException(Resource.ObjectToCompareInvalidType));
      }
      if (r.Success)
      {
        r.Add(FTree.CompareTrees(this, T, out result));
      }
      return r;
    }
    #endregion   

    #region IDRInterpreter Members

    /// <summary>
    /// Hidden from COM because DbDataReader is a managed-only type. The cast requires the reader to
    /// be a DALDataReader, and the method always returns true.
    /// </summary>
    [ComVisible(false)]
    public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
    {
      ITree t = this;
      FTree.ReadTree((DALDataReader)dbReader, columns, t);
      return true;
    }

    #endregion
  }
}
