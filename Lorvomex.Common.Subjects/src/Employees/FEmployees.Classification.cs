/*
 * Classifies employee records along three dimensions (marker, kind and catalog) in one shared
 * classification, and reads those values back as elements. The public setters check Initialize,
 * take the state lock for ApplicationState.FirmLoggedOn, resolve the employee and any shortcuts,
 * then write one classification record through FClasifications.ClasifyRecord.
 * InitializeEmployeeClassification fills ClasifSessionData with element kinds, dimension ids and
 * the classification id, and registers element-change handlers. DeinitializeEmployeeClassification
 * removes those handlers and clears the cached classification id. The static constructor loads
 * fixed identifiers from resources and hooks session opening, which in turn ties firm log-on to
 * Initialize and log-off to Deinitialize.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.DAL;
using System.Transactions;


namespace Lorvomex.Common.Subjects.Employees
{
  /// <summary>
  /// Klasa <c>FEmployees</c> udostępnia funkcje wymagane do przeprowadzania operacji na pracownikach:
  /// pobierania listy pracowników z zespołu pracowników, ustawienia atrybutów wymiarówprzypisanych
  /// do pracownika.
  /// </summary>
  public static partial class FEmployees
  {
    /// <summary>
    /// Ustawia atrybut wymiarów przypisanych do pracownika.
    /// </summary>
    /// <param name="employeeId">Identyfikator klasyfikowanego pracownika.</param>
    /// <param name="znacznikId">Identyfikator wartości wymiaru <c>Znacznik pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="rodzajId">Identyfikator wartości wymiaru <c>Rodzaj pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="katalogId">Identyfikator wartości wymiaru <c>Katalog pracownika</c> ustawianej dla pracownika.</param>
    /// <returns>Wynik przeprowadzenia operacji.</returns>
    public static IResult SetEmployeeDimAttrs(IIdentifier employeeId, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId)
    {
      CResult lResult = new CResult(string.Format("Ustawienie znacznika, rodzaju i katalogu pracownika"));
      // Initialize must succeed first; on failure the result is returned at once, before any lock
      // is taken or any lookup is made.
      lResult.Check(Initialize());
      if (!lResult.Success)
        return lResult;
      try
      {
        // The using block disposes the lock returned for ApplicationState.FirmLoggedOn on both
        // normal exit and exception, so the catch below never runs while the lock is held.
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IEmployee lEmployee;
          // Only a successful employee lookup leads to the write; otherwise the lookup's failure
          // stays in lResult and nothing is classified.
          lResult.Check(GetEmployee(employeeId, out lEmployee));
          if (lResult.Success)
            lResult.Check(_SetEmployeeDimAttrs(lEmployee, znacznikId, rodzajId, katalogId, null, null, null));
        }
      }
      catch (Exception ex)
      {
        // Exceptions are stored in the result rather than rethrown, so callers always get an
        // IResult back.
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <summary>
    /// Ustawia atrybut wymiarów przypisanych do pracownika.
    /// </summary>
    /// <param name="employee">Klasyfikowany pracownik.</param>
    /// <param name="znacznikShortcut">Skrót wartości wymiaru <c>Znacznik pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="rodzajShortcut">Skrót wartości wymiaru <c>Rodzaj pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="katalogShortcut">Skrót wartości wymiaru <c>Katalog pracownika</c> ustawianej dla pracownika.</param>
    /// <returns>Wynik przeprowadzenia operacji.</returns>
    public static IResult SetEmployeeDimAttrs(IEmployee employee, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
    {
      CResult lResult = new CResult(string.Format("Ustawienie znacznika, rodzaju i katalogu pracownika"));
      lResult.Check(Initialize());
      if (!lResult.Success)
        return lResult;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // All identifiers are passed as null, so each dimension takes its shortcut's resolved
          // id; a null shortcut leaves that dimension with no value, because there is no
          // identifier to fall back on.
          lResult.Check(_SetEmployeeDimAttrs(employee, null, null, null, znacznikShortcut, rodzajShortcut, katalogShortcut));
        }
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <summary>
    /// Ustawia atrybut wymiarów przypisanych do pracownika.
    /// </summary>
    /// <param name="employee">Klasyfikowany pracownik.</param>
    /// <param name="znacznikId">Identyfikator wartości wymiaru <c>Znacznik pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="rodzajId">Identyfikator wartości wymiaru <c>Rodzaj pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="katalogId">Identyfikator wartości wymiaru <c>Katalog pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="znacznikShortcut">Skrót wartości wymiaru <c>Znacznik pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="rodzajShortcut">Skrót wartości wymiaru <c>Rodzaj pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="katalogShortcut">Skrót wartości wymiaru <c>Katalog pracownika</c> ustawianej dla pracownika.</param>
    /// <returns>Wynik przeprowadzenia operacji.</returns>
    public static IResult SetEmployeeDimAttrs(IEmployee employee, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
    {
      CResult lResult = new CResult(string.Format("Ustawienie znacznika, rodzaju i katalogu pracownika"));
      lResult.Check(Initialize());
      if (!lResult.Success)
        return lResult;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // For each dimension a non-null shortcut replaces the matching identifier, otherwise the
          // identifier is kept. Example: znacznikId=A with znacznikShortcut=null, and
          // rodzajShortcut="X", gives A for the marker and X's resolved id for the kind.
          lResult.Check(_SetEmployeeDimAttrs(employee, znacznikId, rodzajId, katalogId, znacznikShortcut, rodzajShortcut, katalogShortcut));
        }
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <summary>
    /// Ustawia atrybut wymiarów przypisanych do pracownika.
    /// </summary>
    /// <param name="employee">Klasyfikowany pracownik.</param>
    /// <param name="znacznikId">Identyfikator wartości wymiaru <c>Znacznik pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="rodzajId">Identyfikator wartości wymiaru <c>Rodzaj pracownika</c> ustawianej dla pracownika.</param>
    /// <param name="katalogId">Identyfikator wartości wymiaru <c>Katalog pracownika</c> ustawianej dla pracownika.</param>
    /// <returns>Wynik przeprowadzenia operacji.</returns>
    public static IResult SetEmployeeDimAttrs(IEmployee employee, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId)
    {
      CResult lResult = new CResult(string.Format("Ustawienie znacznika, rodzaju i katalogu pracownika"));
      lResult.Check(Initialize());
      if (!lResult.Success)
        return lResult;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Shortcuts are all null, so the three identifiers reach the classification exactly as
          // given.
          lResult.Check(_SetEmployeeDimAttrs(employee, znacznikId, rodzajId, katalogId, null, null, null));
        }
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <summary>
    /// Shared worker for every public overload. It neither calls Initialize nor takes the state
    /// lock, so callers must do both first. It reads the dimension ids that
    /// InitializeEmployeeClassification stored in ClasifSessionData.
    /// </summary>
    static IResult _SetEmployeeDimAttrs(IEmployee employee, IIdentifier znacznikId, IIdentifier rodzajId, IIdentifier katalogId, string znacznikShortcut, string rodzajShortcut, string katalogShortcut)
    {
      CResult lResult = new CResult(string.Format("Ustawienie znacznika, rodzaju i katalogu pracownika"));
      try
      {
        // Shortcut resolution runs only when at least one shortcut is given, so calls that pass
        // identifiers alone make no extra lookup.
        if ((znacznikShortcut != null)
          || (rodzajShortcut != null)
          || (katalogShortcut != null))
        {
          IIdentifier lznacznikId, lrodzajId, lkatalogId;
          // Resolves all three shortcuts in one call, including null ones; any failure returns
          // before anything is written.
          lResult.Check(GetAttrsIdsByShortcuts(znacznikShortcut, rodzajShortcut, katalogShortcut, out lznacznikId, out lrodzajId, out lkatalogId));
          if (!lResult.Success)
            return lResult;
          // Only the dimensions whose shortcut was supplied are overwritten, so an explicit
          // identifier survives when its shortcut is null.
          if (znacznikShortcut != null)
            znacznikId = lznacznikId;
          if (rodzajShortcut != null)
            rodzajId = lrodzajId;
          if (katalogShortcut != null)
            katalogId = lkatalogId;
        }

        // Maps dimension id to value id. All three keys are always added, and a null value is
        // passed on as null rather than left out.
        Dictionary<IIdentifier, IIdentifier> lClasifies = new Dictionary<IIdentifier, IIdentifier>();
        // Dictionary.Add throws on a null key, which would happen if the dimension ids were never
        // set; the catch below records that exception.
        lClasifies.Add(ClasifSessionData.DimZnaczId, znacznikId);
        lClasifies.Add(ClasifSessionData.DimRodzId, rodzajId);
        lClasifies.Add(ClasifSessionData.DimKatId, katalogId);

        // Writes one classification row for the employee, keyed by employee.Id within the
        // employees classification.
        lResult.Check(Lorvomex.Common.StructTree.Struct.FClasifications.ClasifyRecord(ClasifSessionData.EmployeesClasificationId, employee.Id, lClasifies));

      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;

    }

    /// <summary>
    /// Podaje identyfikator klasyfikacji pracowników.
    /// </summary>
    /// <param name="id">Identyfikator klasyfikacji pracowników.</param>
    /// <returns>Wynik przeprowadzenia operacji.</returns>
    public static IResult GetEmployeesClasificationId(out IIdentifier id)
    {
      CResult lResult = new CResult("GetEmployeesClasificationId");
      // id is assigned a real value only at the end, so it stays null on every failure path.
      id = null;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // CIdentifier.Empty marks "not yet resolved". The first call looks the classification up
          // by its fixed GUID and caches it in the session, and later calls return the cached
          // value without a query.
          if (ClasifSessionData.EmployeesClasificationId.Equals(CIdentifier.Empty))
          {
            DataSetClasifications.ClasificationsRow lClasification;
            lResult.Check(FClasifications.GetClasification(new CIdentifier(EmployeesClasificationGuid), out lClasification));
            // A lookup error is returned as it is, while a successful lookup that finds no row
            // becomes an ObjectNotFoundException with a matching info message.
            if (lResult.Error)
              return lResult;
            if (lClasification == null)
            {
              lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono klasyfikacji pracowników")));
              lResult.AddInfo(string.Format("Nie znaleziono klasyfikacji pracowników"));
              return lResult;
            }
            // Caches both the numeric id and the GUID. Deinitialization resets this value to
            // Empty, which makes the next call load it again.
            ClasifSessionData.EmployeesClasificationId = new CIdentifier(lClasification.Id, lClasification.Guid);
          }
          id = ClasifSessionData.EmployeesClasificationId;
        }
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <returns>Wynik przeprowadzenia operacji.</returns>
    public static IResult GetClasificatedElements(IIdentifier employeeId, out Dictionary<string, IElement> DimElements)
    {
      // The first validator is given employeeId with null and CIdentifier.Empty; the second passes
      // a condition that holds only when employeeId is non-null and has the Real kind flag set.
      CResult lResult = EVRIVIKParamsValidator.Validate("Pobieranie sklasyfikowanych elementów pracownika",
                                              new CParamValidator(@"employeeId", employeeId, null, CIdentifier.Empty),
                                              new CParamValidator(@"employeeId2", employeeId, employeeId != null && (employeeId.Kind & SSIdentifierKind.Real) == SSIdentifierKind.Real));
      // The three shortcut keys are added with null values before anything can fail, so callers
      // always get all three keys, even after a validation, initialization or query failure. A
      // dimension with no classified element stays null.
      DimElements = new Dictionary<string, IElement>();
      DimElements.Add(Dict_ZnacznikPr_Shortcut, null);
      DimElements.Add(Dict_RodzajPr_Shortcut, null);
      DimElements.Add(Dict_KatalogPr_Shortcut, null);
      lResult.Check(Initialize());
      if (!lResult.Success)
        return lResult;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSSubjects.ElementsDataTable lDTElements = new DSSubjects.ElementsDataTable();   // klony
          // Table describing the employees classification storage; the columns used in the join
          // are looked up in it by name.
          DataTable lDTClaifications = FClasifications.GetClasificationTable(ClasifSessionData.EmployeesClasificationId);
          if (ClasifSessionData.EmployeesClasificationId == null)
          {
            lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono tabeli klasyfikacji pracowników")));
            lResult.AddInfo(string.Format("Nie znaleziono tabeli klasyfikacji pracowników"));
            return lResult;
          }
          // Dimension column names come from FClasifications.DimColumnName applied to each
          // dimension shortcut; the fourth column holds the classified element's id.
          DataColumn lClasifZnaczCol = lDTClaifications.Columns[FClasifications.DimColumnName(FEmployees.Dict_ZnacznikPr_Shortcut)];
          DataColumn lClasifRodzCol = lDTClaifications.Columns[FClasifications.DimColumnName(FEmployees.Dict_RodzajPr_Shortcut)];
          DataColumn lClasifKatCol = lDTClaifications.Columns[FClasifications.DimColumnName(FEmployees.Dict_KatalogPr_Shortcut)];
          DataColumn lClasifElemCol = lDTClaifications.Columns[FClasifications.ClasificationElementIdColumnName];
          DataSet lDs = new DataSet();
          // One request whose result columns are those of ElementsDataTable. For each of the three
          // dimension columns, the conditions pair an equality between the element GUID and that
          // column with a filter on the element-id column equal to employeeId.GuidId. No separate
          // WHERE conditions are given.
          IDALResult lResult2 = DAL.DALFExec.ExecuteCmd(new CDALRequest(null, null, CDALRequest.GetResCols(lDTElements),
            new IJoinCriteria[]
            {
                    new CJoinCriteria(lClasifZnaczCol, lDTElements.GuidColumn, SSJoinType.LeftInner,
                                      new ICondition[]{
                                        new CCondition(SSLogic.And, lClasifElemCol, SSOperationType.Equal, employeeId.GuidId)
                                        , new CCondition(SSLogic.None, lDTElements.GuidColumn,  SSOperationType.Equal, lClasifZnaczCol)
                                        , new CCondition(SSLogic.And, lClasifElemCol, SSOperationType.Equal, employeeId.GuidId)
                                        , new CCondition(SSLogic.None, lDTElements.GuidColumn,  SSOperationType.Equal, lClasifRodzCol)
                                        , new CCondition(SSLogic.And, lClasifElemCol, SSOperationType.Equal, employeeId.GuidId)
                                        , new CCondition(SSLogic.None, lDTElements.GuidColumn,  SSOperationType.Equal, lClasifKatCol)
                                        , new CCondition(SSLogic.And, lClasifElemCol, SSOperationType.Equal, employeeId.GuidId)
                                      })
            },
            new ICondition[] { }
          ));
          // On a data-layer failure the result returns with every dimension still null.
          lResult.Check(lResult2);
          if (!lResult.Success)
            return lResult;

          // Asigno el valor del master al clon
          lDTElements.Merge(lResult2.ResultDataSet.Tables["LastJoinRead"], false, MissingSchemaAction.Error);

          // Each returned row becomes a CElement stored under the dimension whose element kind id
          // matches. Rows of any other kind are ignored, and if two rows share a kind the later
          // one replaces the earlier.
          foreach (DSSubjects.ElementsRow lElementRow in lDTElements)
          {
            // The element kind identifier carries only the integer id; its GUID part is
            // Guid.Empty.
            IElement lElement = new CElement(new CIdentifier(lElementRow.ElementId, lElementRow.Guid),
                                               lElementRow.Shortcut, lElementRow.Title, lElementRow.Active, lElementRow.AccountNo, lElementRow.Description, null,
                                               new CIdentifier(lElementRow.ElementKindId, Guid.Empty));
            // Compared with the integer kind ids cached in ClasifSessionData during
            // initialization, so initialization must have run for any element to be assigned.
            if (lElementRow.ElementKindId == ClasifSessionData.ZnacznikEkId.IntId)
              DimElements[Dict_ZnacznikPr_Shortcut] = lElement;
            if (lElementRow.ElementKindId == ClasifSessionData.RodzajEkId.IntId)
              DimElements[Dict_RodzajPr_Shortcut] = lElement;
            if (lElementRow.ElementKindId == ClasifSessionData.KatalogEkId.IntId)
              DimElements[Dict_KatalogPr_Shortcut] = lElement;

          }
        }
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;

    }

    /// <summary>
    /// Undoes the handler registration done by InitializeEmployeeClassification. Each
    /// unregistration result is added, so a failure on one does not stop the others, and the
    /// classification id is reset to Empty in every case.
    /// </summary>
    static IResult DeinitializeEmployeeClassification()
    {
      CResult lResult = EVRIVIKParamsValidator.Validate("Deinicjalizacja klasyfikacji pracownikow");
      lResult.Add(FElements.UnregisterFromElementChanging(ClasifSessionData.ZnacznikEkId, DimZnacznikElementsChangeEventHandler));
      lResult.Add(FElements.UnregisterFromElementChanging(ClasifSessionData.RodzajEkId, DimRodzajElementsChangeEventHandler));
      lResult.Add(FElements.UnregisterFromElementChanging(ClasifSessionData.KatalogEkId, DimKatalogElementsChangeEventHandler));
      ClasifSessionData.EmployeesClasificationId = CIdentifier.Empty;
      return lResult;
    }

    /// <summary>
    /// Resolves, in order, three dictionaries, three element kinds, the classification definition,
    /// the classification and three dimensions, and stops at the first lookup that fails or finds
    /// nothing. Session data is written in two stages: kind ids, caches and handlers once the kinds
    /// are found, then dimensions and the classification id only at the end.
    /// </summary>
    static IResult InitializeEmployeeClassification()
    {
      CResult lResult = EVRIVIKParamsValidator.Validate("Inicjalizacja klasyfikacji pracownikow");
      try
      {
        IDict lZnacznikPrDict;
        // The dictionaries are only checked for existence here; they are not stored.
        lResult.Check(FDicts.GetDictByShortcut(Dict_ZnacznikPr_Shortcut, out lZnacznikPrDict));
        if (lResult.Error)
          return lResult;
        if (lZnacznikPrDict == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono słownika o skrócie \"{0}\"", Dict_ZnacznikPr_Shortcut)));
          lResult.AddInfo(string.Format("Nie znaleziono słownika o skrócie \"{0}\"", Dict_ZnacznikPr_Shortcut));
          return lResult;
        }

        IDict lRodzajPrDict;
        lResult.Check(FDicts.GetDictByShortcut(Dict_RodzajPr_Shortcut, out lRodzajPrDict));
        if (lResult.Error)
          return lResult;
        if (lRodzajPrDict == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono słownika o skrócie \"{0}\"", Dict_RodzajPr_Shortcut)));
          lResult.AddInfo(string.Format("Nie znaleziono słownika o skrócie \"{0}\"", Dict_RodzajPr_Shortcut));
          return lResult;
        }

        IDict lKatalogPrDict;
        lResult.Check(FDicts.GetDictByShortcut(Dict_KatalogPr_Shortcut, out lKatalogPrDict));
        if (lResult.Error)
          return lResult;
        if (lKatalogPrDict == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono słownika o skrócie \"{0}\"", Dict_KatalogPr_Shortcut)));
          lResult.AddInfo(string.Format("Nie znaleziono słownika o skrócie \"{0}\"", Dict_KatalogPr_Shortcut));
          return lResult;
        }

        IElementKind lZnacznikElementKind;
        // Element kinds are looked up with the same shortcuts as the dictionaries.
        lResult.Check(FElementKind.GetElementKindByShortcut(Dict_ZnacznikPr_Shortcut, out lZnacznikElementKind));
        if (lResult.Error)
          return lResult;
        if (lZnacznikElementKind == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono rodzaju elementu o skrócie \"{0}\"", Dict_ZnacznikPr_Shortcut)));
          lResult.AddInfo(string.Format("Nie znaleziono rodzaju elementu o skrócie \"{0}\"", Dict_ZnacznikPr_Shortcut));
          return lResult;
        }

        IElementKind lRodzajElementKind;
        lResult.Check(FElementKind.GetElementKindByShortcut(Dict_RodzajPr_Shortcut, out lRodzajElementKind));
        if (lResult.Error)
          return lResult;
        if (lRodzajElementKind == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono rodzaju elementu o skrócie \"{0}\"", Dict_RodzajPr_Shortcut)));
          lResult.AddInfo(string.Format("Nie znaleziono rodzaju elementu o skrócie \"{0}\"", Dict_RodzajPr_Shortcut));
          return lResult;
        }

        IElementKind lKatalogElementKind;
        lResult.Check(FElementKind.GetElementKindByShortcut(Dict_KatalogPr_Shortcut, out lKatalogElementKind));
        if (lResult.Error)
          return lResult;
        if (lKatalogElementKind == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono rodzaju elementu o skrócie \"{0}\"", Dict_KatalogPr_Shortcut)));
          lResult.AddInfo(string.Format("Nie znaleziono rodzaju elementu o skrócie \"{0}\"", Dict_KatalogPr_Shortcut));
          return lResult;
        }
        ClasifSessionData.ZnacznikEkId = lZnacznikElementKind.Id;
        ClasifSessionData.RodzajEkId = lRodzajElementKind.Id;
        ClasifSessionData.KatalogEkId = lKatalogElementKind.Id;
        // Fresh string-keyed caches are created on each initialization, so values from an earlier
        // firm log-on are not carried over.
        ClasifSessionData.CashedZnacznikElemIds = new Dictionary<string, IIdentifier>();
        ClasifSessionData.CashedRodzajElemIds = new Dictionary<string, IIdentifier>();
        ClasifSessionData.CashedKatalogElemIds = new Dictionary<string, IIdentifier>();
        // Registration results are added rather than checked, so a registration error does not
        // stop the lookups that follow.
        lResult.Add(FElements.RegisterForElementChanging(ClasifSessionData.ZnacznikEkId, DimZnacznikElementsChangeEventHandler));
        lResult.Add(FElements.RegisterForElementChanging(ClasifSessionData.RodzajEkId, DimRodzajElementsChangeEventHandler));
        lResult.Add(FElements.RegisterForElementChanging(ClasifSessionData.KatalogEkId, DimKatalogElementsChangeEventHandler));
        // Starts as a new random-GUID identifier and is replaced by the stored definition's id
        // when one is found; a missing definition is not treated as an error.
        IIdentifier someClasificationDefId = new CIdentifier(Guid.NewGuid());
        DataSetClasifications.ClasificationsDefRow lClasificationDef = null;
        IIdentifier lClasificationDefTypeKind = CIdentifier.Empty;
        lResult.Check(FClasifications.GetClasificationDef(new CIdentifier(EmployeesClasificationDefGuid), out lClasificationDef));
        if (!lResult.Success)
          return lResult;
        if (lClasificationDef != null)
          someClasificationDefId = new CIdentifier(lClasificationDef.Id, lClasificationDef.Guid);
        DataSetClasifications.ClasificationsRow lClasification = null;
        IIdentifier lClasificationId = CIdentifier.Empty;
        // Unlike the definition, a missing classification ends initialization with
        // ObjectNotFoundException.
        lResult.Check(FClasifications.GetClasification(new CIdentifier(EmployeesClasificationGuid), out lClasification));
        if (!lResult.Success)
          return lResult;
        if (lClasification != null)
          lClasificationId = new CIdentifier(lClasification.Id, lClasification.Guid);
        else
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono klasyfikacji pracowników")));
          lResult.AddInfo(string.Format("Nie znaleziono klasyfikacji pracowników"));
          return lResult;
        }
        IIdentifier lDimZnaczId;
        // Dimensions are found by fixed GUIDs, and a null out identifier decides the failure. The
        // message uses the dictionary's display name.
        lResult.Check(FDimensions.GetDimensionByGuid(dim_ZnacznikPr_Guid, out lDimZnaczId));
        if (lDimZnaczId == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono wymiaru \"{0}\"", Dict_ZnacznikPr_Name)));
          lResult.AddInfo(string.Format("Nie znaleziono wymiaru \"{0}\"", Dict_ZnacznikPr_Name));
          return lResult;
        }
        IIdentifier lDimRodzId;
        lResult.Check(FDimensions.GetDimensionByGuid(dim_RodzajPr_Guid, out lDimRodzId));
        if (lDimRodzId == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono wymiaru \"{0}\"", Dict_RodzajPr_Name)));
          lResult.AddInfo(string.Format("Nie znaleziono wymiaru \"{0}\"", Dict_RodzajPr_Name));
          return lResult;
        }
        IIdentifier lDimKatId;
        lResult.Check(FDimensions.GetDimensionByGuid(dim_KatalogPr_Guid, out lDimKatId));
        if (lDimKatId == null)
        {
          lResult.Add(new ObjectNotFoundException(string.Format("Nie znaleziono wymiaru \"{0}\"", Dict_KatalogPr_Name)));
          lResult.AddInfo(string.Format("Nie znaleziono wymiaru \"{0}\"", Dict_KatalogPr_Name));
          return lResult;
        }
        // These assignments come last, so EmployeesClasificationId becomes non-Empty only after
        // every earlier lookup has succeeded.
        ClasifSessionData.DimZnaczId = lDimZnaczId;
        ClasifSessionData.DimRodzId = lDimRodzId;
        ClasifSessionData.DimKatId = lDimKatId;
        ClasifSessionData.EmployeesClasificationId = lClasificationId;
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <summary>
    /// Deletes the employee's classification row. The id comes through GetEmployeesClasificationId,
    /// so it is loaded again if the cache was reset.
    /// </summary>
    static IResult AfterRemovedEmployee(IIdentifier employeeid)
    {
      CResult lResult = new CResult("AfterRemovedEmployee");
      try
      {
        IIdentifier lclasificationId;
        lResult.Check(GetEmployeesClasificationId(out lclasificationId));
        if (lResult.Error)
          return lResult;
        lResult.Check(FClasifications.RemoveRecord(lclasificationId, employeeid));
      }
      catch (Exception ex)
      {
        lResult.Add(ex);
      }
      return lResult;
    }

    /// <summary>
    /// Creates a classification record with an empty dimension map, so a new employee gets a row
    /// with no dimension values. Unlike AfterRemovedEmployee it has no try/catch, so exceptions
    /// reach the caller.
    /// </summary>
    static IResult AfterAddedEmployee(IIdentifier employeeid)
    {
      CResult lResult = EVRIVIKParamsValidator.Validate("AfterAddedEmployee"
                                              );
      IIdentifier lclasificationId;
      lResult.Check(GetEmployeesClasificationId(out lclasificationId));
      if (lResult.Error)
        return lResult;
      lResult.Check(FClasifications.ClasifyRecord(lclasificationId, employeeid, new Dictionary<IIdentifier, IIdentifier>()));
      return lResult;

    }

    #region Własności
    #region SessionData
    /// <summary>
    /// Per-session storage kept under the class name. It is created and stored on first access, so
    /// each session gets its own CSessionData.
    /// </summary>
    static private CSessionData SessionData
    {
      get
      {
        string lKey = typeof(FEmployees).Name;
        CSessionData lValues = FCommonServer.CurrentSession.GetData<CSessionData>(lKey);
        if (lValues == null)
        {
          lValues = new CSessionData();
          FCommonServer.CurrentSession[lKey] = lValues;
        }
        return lValues;
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// Runs once before the class is first used. GUIDs are parsed with new Guid, which throws
    /// FormatException on malformed text and then leaves the type unusable through
    /// TypeInitializationException.
    /// </summary>
    static FEmployees()
    {
      EmployeesClasificationDefGuid = new Guid(FEmployeesResource.EmployeeClassificationDefGuid);
      EmployeesClasificationGuid = new Guid(FEmployeesResource.EmployeeClassificationGuid);
      EmployeesClasificationDefName = FEmployeesResource.EmployeeClassificationDefName;
      EmployeesClasificationName = FEmployeesResource.EmployeeClassificationName;
      EmployeesClasificationEntityName = FEmployeesResource.EmployeesClasificationEntityName;
      EmployeesClasificationDefDescr = FEmployeesResource.EmployeeClassificationDefDescription;
      EmployeesClasificationDescr = FEmployeesResource.EmployeeClassificationDescription;
      EmployeesClasificationType = FEmployeesResource.EmployeesClasificationType;


      Dict_ZnacznikPr_Shortcut = FEmployeesResource.Dict_ZnacznikPr_Shortcut;
      Dict_ZnacznikPr_Guid = new Guid("{BC5A1A3F-7A11-4a38-AEF8-5A82E5F26604}");
      Dict_ZnacznikPr_Name = "Znaczniki: pracownicy";

      Dict_RodzajPr_Shortcut = FEmployeesResource.Dict_RodzajPr_Shortcut;
      Dict_RodzajPr_Guid = new Guid("{24D9094C-6859-4517-9276-45BA0B209DB1}");
      Dict_RodzajPr_Name = "Rodzaje: pracownicy";

      Dict_KatalogPr_Shortcut = FEmployeesResource.Dict_KatalogPr_Shortcut;
      Dict_KatalogPr_Guid = new Guid("{E0C6A059-D4A1-4a50-A9FA-B60663EF464E}");
      Dict_KatalogPr_Name = "Katalogi: pracownicy";

      dictName = FEmployeesResource.EmployeesDictName;

      EmployeesDictGuid = new Guid(FEmployeesResource.EmployeesDict_Guid);
      AccessOperationGuid = new Guid("{F7AA5AEF-10FF-47f9-B3CD-56E15EE3C2F7}");
      ActivityOperationGuid = new Guid("{208D0701-EDEE-4c45-8967-E201E966E352}");
      SecurePDOperationGuid = new Guid("{1B9D4084-B55D-43d3-BF9B-2E83D0AA89E6}");
      KartGuid = new Guid("{14BAACCC-E044-42bc-A8E9-55D34A726F77}");

      m_InternalCall = false;

      OperationGuid_ReadEmployee = new Guid(FEmployeesResource.OperationGuid_ReadEmployee);
      OperationGuid_AddEmployee = new Guid(FEmployeesResource.OperationGuid_AddEmployee);
      OperationGuid_ModifyEmployee = new Guid(FEmployeesResource.OperationGuid_ModifyEmployee);
      OperationGuid_RemoveEmployee = new Guid(FEmployeesResource.OperationGuid_RemoveEmployee);

      OperationName_ReadEmployee = FEmployeesResource.OperationName_ReadEmployee;
      OperationName_AddEmployee = FEmployeesResource.OperationName_AddEmployee;
      OperationName_ModifyEmployee = FEmployeesResource.OperationName_ModifyEmployee;
      OperationName_RemoveEmployee = FEmployeesResource.OperationName_RemoveEmployee;


      // The only subscription made here; the rest are made by the handler when a session opens.
      FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
    }

    /// <summary>
    /// Once a session opens, this ties entity registration to the data layer and firm log-on and
    /// log-off to Initialize and Deinitialize.
    /// </summary>
    static void FCommonServer_SessionOpened(object sender, SessionArgs e)
    {
      DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);
      FApplication.FirmLoggedOn += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOn);
      FApplication.FirmLoggedOff += new ResultEventHandler<EventArgs>(FApplication_FirmLoggedOff);
    }

    /// <summary>
    /// Wraps the Initialize result in a new CResult so the log-on event receives an IResult.
    /// </summary>
    static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
    {
      return new CResult(FEmployees.Initialize());
    }

    static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
    {
      return FEmployees.Deinitialize();
    }

    /// <summary>
    /// Registers the entities of a new DSSubjects dataset with the default data-layer registration.
    /// </summary>
    static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
    {
      return DALFRegistration.RegisterEntitiesDefault(new DSSubjects());
    }
  }
}
