/*
 * Gives per-session access to the structure dataset: SessionData keeps one CSessionData per
 * current server session, holding initialization flags and a DataSetStruct. The nested ElemKind,
 * Elem and Dict classes and the static table fields expose columns and tables of that dataset.
 * They are read once, when each static class is first initialized, from the session current at
 * that moment. The static constructor subscribes to session opening, so each opened session
 * registers this dataset's entities, with StructUpgradeProcessor, through DALFRegistration.
 * Initialize starts FElementKind and FTreeStructures, Deinitialize stops FElementKind and
 * FElements, and both stop at the first error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public static class Structs
  {
    /// <summary>
    /// Session-scoped state. Initialized tells Initialize and Deinitialize whether the current
    /// session has already been brought up.
    /// </summary>
    class CSessionData
    {
      public BoolLock Initialized = new BoolLock(false);
      public BoolLock Initializing = new BoolLock(false);
      public DataSetStruct SrcDS = new DataSetStruct();
    }

    static CSessionData SessionData
    {
      // Stores the data in the current session under the key "Structs" (the type name), creating
      // it on first access in each session.
      get
      {
        string cs = typeof(Structs).Name;
        CSessionData sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(cs);
        if (sessionData == null)
        {
          sessionData = new CSessionData();
          FCommonServer.CurrentSession[cs] = sessionData;
        }
        return sessionData;
      }
    }

    /// <summary>
    /// Replacing the dataset here does not move the static column and table fields, which keep the
    /// dataset they read when they were initialized.
    /// </summary>
    static internal DataSetStruct srcDS { get { return SessionData.SrcDS; } set { SessionData.SrcDS = value; } }


    #region ElemKind
    /// <summary>
    /// Column handles for the ElementKinds table, taken from the dataset of the session current
    /// when this class is first used.
    /// </summary>
    public static class ElemKind
    {
      public static readonly DataColumn Id = SessionData.SrcDS.ElementKinds.ElementKindIdColumn;
      public static readonly DataColumn Guid = SessionData.SrcDS.ElementKinds.GuidColumn;
      public static readonly DataColumn Name = SessionData.SrcDS.ElementKinds.NameColumn;
      public static readonly DataColumn Owner = SessionData.SrcDS.ElementKinds.OwnerColumn;
      public static readonly DataColumn Shortcut = SessionData.SrcDS.ElementKinds.ShortcutColumn;
      public static readonly DataColumn BaseTableName = SessionData.SrcDS.ElementKinds.BaseTableNameColumn;
      public static readonly DataColumn ElementBaseRelation = SessionData.SrcDS.ElementKinds.ElementBaseRelationColumn;
      public static readonly DataColumn SetDefinitionId = SessionData.SrcDS.ElementKinds.SetDefIdColumn;
    }
    #endregion

    #region Elem
    /// <summary>
    /// Column handles for Elements, plus the name and string-value columns of ElementExAttributes.
    /// </summary>
    public static class Elem
    {
      public static readonly DataColumn Id = SessionData.SrcDS.Elements.ElementIdColumn;
      public static readonly DataColumn Guid = SessionData.SrcDS.Elements.GuidColumn;
      public static readonly DataColumn Title = SessionData.SrcDS.Elements.TitleColumn;
      public static readonly DataColumn Active = SessionData.SrcDS.Elements.ActiveColumn;
      public static readonly DataColumn AccountNo = SessionData.SrcDS.Elements.AccountNoColumn;
      public static readonly DataColumn Description = SessionData.SrcDS.Elements.DescriptionColumn;
      public static readonly DataColumn Shortcut = SessionData.SrcDS.Elements.ShortcutColumn;
      public static readonly DataColumn ExAttrName = SessionData.SrcDS.ElementExAttributes.NameColumn;
      public static readonly DataColumn ExAttrValue = SessionData.SrcDS.ElementExAttributes.StringValueColumn;

      public static readonly DataColumn ElementKindId = SessionData.SrcDS.Elements.ElementKindIdColumn;
      public static readonly DataColumn Position = SessionData.SrcDS.Elements.PositionColumn;

    }
    #endregion

    #region Dict
    /// <summary>
    /// Reuses the ElementKinds columns for identity and naming, and adds columns from the
    /// Dictionaries and DictionaryExAttributes tables.
    /// </summary>
    public static class Dict
    {
      public static readonly DataColumn Id = SessionData.SrcDS.ElementKinds.ElementKindIdColumn;
      public static readonly DataColumn Guid = SessionData.SrcDS.ElementKinds.GuidColumn;
      public static readonly DataColumn Name = SessionData.SrcDS.ElementKinds.NameColumn;
      public static readonly DataColumn Owner = SessionData.SrcDS.ElementKinds.OwnerColumn;
      public static readonly DataColumn Shortcut = SessionData.SrcDS.ElementKinds.ShortcutColumn;

      public static readonly DataColumn ChangesLogged = SessionData.SrcDS.Dictionaries.ChangesLoggedColumn;
      public static readonly DataColumn HasAccount = SessionData.SrcDS.Dictionaries.HasAccountColumn;
      public static readonly DataColumn DefaultElement = SessionData.SrcDS.Dictionaries.DefaultElementIdColumn;
      public static readonly DataColumn SuggestedElement = SessionData.SrcDS.Dictionaries.SuggestedElementIdColumn;
      public static readonly DataColumn EmptyElement = SessionData.SrcDS.Dictionaries.NonSetElementIdColumn;

      public static readonly DataColumn ExAttrName = SessionData.SrcDS.DictionaryExAttributes.NameColumn;
      public static readonly DataColumn ExAttrValue = SessionData.SrcDS.DictionaryExAttributes.StringValueColumn;
    }
    #endregion

    static public readonly DataSetStruct.ElementsDataTable Elements;
    static public readonly DataSetStruct.ElementKindsDataTable ElementKinds;
    static public readonly DataSetStruct.DictionariesDataTable Dictionaries;
    static public readonly DataSetStruct.StructuresDataTable Structures;
    static public readonly DataSetStruct.RelationTypeDataTable RelationTypes;
    static public readonly DataSetStruct.ElementRelationsDataTable ElementRelation;

    /// <summary>
    /// Tables are taken from the session dataset current when Structs is first touched.
    /// </summary>
    static Structs()
    {
      Elements = SessionData.SrcDS.Elements;
      ElementKinds = SessionData.SrcDS.ElementKinds;
      Dictionaries = SessionData.SrcDS.Dictionaries;
      Structures = SessionData.SrcDS.Structures;
      RelationTypes = SessionData.SrcDS.RelationType;
      ElementRelation = SessionData.SrcDS.ElementRelations;

    FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
    }

    /// <summary>
    /// Entity registration is hooked when a session opens rather than at type initialization. A new
    /// subscription is added on each opening.
    /// </summary>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
    }

    /// <summary>
    /// Registers the tables of a fresh DataSetStruct through the default registration, with
    /// StructUpgradeProcessor handling version changes. The event arguments are not used.
    /// </summary>
    static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
    {
      CResult result = new CResult("Structs_RegisterEntitiesEvent");

      result.Add(DALFRegistration.RegisterEntitiesDefault(new DataSetStruct(), StructUpgradeProcessor));

      return result;
    }

    /// <summary>
    /// Dispatches on table name and target version. Dictionaries and ElementExAttributes at version
    /// 1, matched on newTable's name, return with no data moved. Elements at version 1, matched on
    /// oldTable's name, has its rows rebuilt with AccountNo and Position. Every other table goes to
    /// the default upgrade processor.
    /// </summary>
    private static IResult StructUpgradeProcessor(DataTable oldTable, ref DataTable newTable, int oldTableVersion, int newTableVersion)
    {
      CResult result = new CResult("StructUpgradeProcessor");

      DataSetStruct.DictionariesDataTable tableDictionaryKindv1 = new DataSetStruct.DictionariesDataTable();
      if (newTable.TableName == tableDictionaryKindv1.TableName && newTableVersion == 1)
      {
        return result;
      }

      DataSetStruct.ElementExAttributesDataTable tableExAttributesv1 = new DataSetStruct.ElementExAttributesDataTable();
      if (newTable.TableName == tableExAttributesv1.TableName && newTableVersion == 1)
      {
        return result;
      }

      DataSetStruct.ElementsDataTable tableElementsKindv1 = new DataSetStruct.ElementsDataTable();
      if (oldTable.TableName == tableElementsKindv1.TableName && newTableVersion == 1)
      {
        // Rows are read from the Elements table of the old table's DataSet. posDic holds the last
        // position given to each element kind, keyed by the kind id, and the key is negated when
        // the account text is non-empty and not numeric.
        string defaultAccount = FApplication.DefaultAccountNo();
        DataTable dataTableElements = oldTable.DataSet.Tables["Elements"];
        Dictionary<int, int> posDic = new Dictionary<int, int>();
        foreach (DataRow rowOld in dataTableElements.Rows)
        {
          DataSetStruct.ElementsRow rowNew = tableElementsKindv1.NewElementsRow();
          foreach (DataColumn column in tableElementsKindv1.Columns)
          {
            // AccountNo always starts from the application default instead of the old value, and
            // Position is set here as well. Default "17": every row gets position 17 and account
            // "17". Default empty: three rows of kind 4 get positions 1, 2, 3 and accounts "1",
            // "2", "3". Default "ABC": they get positions -1, -2, -3 and keep "ABC".
            if (column.ColumnName == tableElementsKindv1.AccountNoColumn.ColumnName)
            {
              int currentMaxPosition;
              int sgn = 1;
              // The cast needs the old row's ElementKindId to be a non-null int.
              int elementKindId = (int)rowOld[tableElementsKindv1.ElementKindIdColumn.ColumnName];
              string accountNo = defaultAccount;
              if (!int.TryParse(accountNo, out currentMaxPosition))
              {
                // Zakładamy że zero jest niemożliwe do wykorzystania wewnątrz aplikacji
                if (accountNo != string.Empty) sgn = -1; // zaznaczamy z którego indeksu trzeba leczyć
                if (!posDic.TryGetValue(elementKindId * sgn, out currentMaxPosition))
                {
                  currentMaxPosition = sgn;
                  posDic.Add(elementKindId * sgn, currentMaxPosition);
                }
                else
                {
                  currentMaxPosition = currentMaxPosition + sgn;
                  posDic[elementKindId * sgn] = currentMaxPosition;
                } 
                if (accountNo == string.Empty)  accountNo = currentMaxPosition.ToString();
              }
              rowNew[tableElementsKindv1.AccountNoColumn.ColumnName] = accountNo;
              rowNew[tableElementsKindv1.PositionColumn.ColumnName] = currentMaxPosition;
            }
            else if (column.ColumnName != tableElementsKindv1.PositionColumn.ColumnName)
              rowNew[column.ColumnName] = rowOld[column.ColumnName];
          }
          tableElementsKindv1.AddElementsRow(rowNew);
        }

        // With preserveChanges false and MissingSchemaAction.Ignore, the rebuilt rows are merged
        // into newTable, and any columns newTable lacks are ignored.
        newTable.Merge(tableElementsKindv1, false, MissingSchemaAction.Ignore);
        return result;
      }

      return FDALUpgrader.DefaultUpgradeProcessor(oldTable, ref newTable, oldTableVersion, newTableVersion);
    }

    /// <summary>
    /// Has no body. Calling it runs the static constructor, which installs the session-opening
    /// hook.
    /// </summary>
    public static void StaticConstruct()
    {
    }

    /// <summary>
    /// Returns without doing anything when validation fails or this session is already initialized.
    /// Initialized is set only after both subsystems succeed, so a failed run can be tried again.
    /// Exceptions are added to the result rather than thrown.
    /// </summary>
    public static IResult Initialize()
    {
      CResult result = EVRIVIKParamsValidator.Validate("Structs.Initialize");
      if (SessionData.Initialized || result.Error) return result;
      try
      {
        result.Add(FElementKind.Initialize());
        if (result.Error) return result;

        result.Add(FTreeStructures.Initialize());
        if (result.Error) return result;

        SessionData.Initialized.State = true;
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Shuts down FElementKind and then FElements, stopping at the first error. The flag stays true
    /// if either one reports an error, and exceptions go into the result.
    /// </summary>
    public static IResult Deinitialize()
    {
      CResult result = EVRIVIKParamsValidator.Validate("Structs.Deinitialize");
      if (!SessionData.Initialized || result.Error) return result;
      try
      {
        result.Add(FElementKind.Deinitialize());
        if (result.Error) return result;

        result.Add(FElements.Deinitialize());
        if (result.Error) return result;

        SessionData.Initialized.State = false;
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

  }
}
