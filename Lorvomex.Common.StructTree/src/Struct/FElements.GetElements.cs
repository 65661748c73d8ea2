using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Statyczna klasa udostępniająca funkcje prostego dostępu do Struct.
  /// </summary>
  public static partial class FElements
  {
    #region metody publiczne

    public static IResult GetElementsIdsByGuids(IIdentifier elementKindId, ICollection<Guid> guids, out IList<IIdentifier> ids)
    {
      var result = CResult.New(@"Pobranie listy identyfikatorów elementów na podstawie ich guidów i rodzaju elementu");
      ids = new List<IIdentifier>();
      try
      {
        // AddAndVerify runs inside try, so an initialization failure ends up in the catch with ids
        // empty.
        result.AddAndVerify(Initialize());

        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          var table = new DataSetStruct.ElementsDataTable();
          
          var condition = new CCondition(table.ElementKindIdColumn, elementKindId)
          {
            Conditions = new List<ICondition>()
          };
          // All Guids go into one IN condition added with And under the kind condition, so a row
          // matching any of them is read. An empty collection leaves only the kind filter.
          if (guids.Count > 0)
            condition.Conditions.Add(new CCondition(SSLogic.And, table.GuidColumn,
              SSOperationType.In, new List<Guid>(guids)));

          var resCols = new List<IResultColumn>
          { 
            new CResultColumn(table.ElementIdColumn),
            new CResultColumn(table.GuidColumn)
          };
 
          // EliminateDuplicatedRows asks the database for distinct (ElementId, Guid) pairs, so
          // each row reaches ids at most once.
          var res = DALFExec.ExecuteCmd(new CDALRequest(table, resCols, new List<ICondition>() { condition }, null, null, null, 
            ResultSetModifiers.Distinct | ResultSetModifiers.DataReader));

          if (res.Success && res.DataReader != null)
          {
            try
            {
              while (res.DataReader.Read())
              {

                // Column order follows resCols: index 0 is ElementId, index 1 is Guid.
                ids.Add(new CIdentifier(res.DataReader.GetInt32(0), res.DataReader.GetGuid(1)));
              }
            }
            finally
            {
              // The reader is closed even when Read or a Get call throws, so the connection is not
              // left with an open reader.
              if (!res.DataReader.IsClosed)
                res.DataReader.Close();
            }
          }
          // The DAL result is added after reading, so ids may already hold rows when this adds an
          // error.
          result.AddAndVerify(res);
        }
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      
      return result;
    }

    /// <summary>
    /// Metoda odczytuje Guida elementu w oparciu o wartość do odczytu Guida po stronie serwera
    /// Pobieranie struktury na zasadzie założenia, że struktura może się zmianić i po stronie serwera
    /// wykorzystywany jest trigger, co skutkuje brakiem  odczytu Guida (zostaje wartość Guid.Empty)
    /// </summary>
    /// <param name="elementIntId">Id elementu, który ma odczytany Guid</param>
    /// <param name="elementGuid">Guid elementu do zwrócenia</param>
    /// <returns>Kod wykonania operacji</returns>
    public static IResult GetElementGuidFromId(int elementIntId, out Guid elementGuid)
    {
      // Guid.Empty is returned on every early exit, both validation and initialization.
      elementGuid = Guid.Empty;

      var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementGuidIdByIntId);
      if (!result.Success)
      {
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GetElement));

        return result;
      }

      result.Check(Initialize());
      if (result.Error)
      {
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementGuidIdByIntId, Resources.FELEMENTS_INITIALIZE));

        return result;
      }


      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          IElement element;

          result.Append(_GetElement(new CIdentifier(elementIntId, Guid.Empty), out element));
          // A missing element gives an ElementNotFoundWarning rather than a failure, so this check
          // is needed to avoid reading Id from an element that does not exist. The out value then
          // stays Guid.Empty.
          if (result.Success && !result.HasWarnings(true, typeof(ElementNotFoundWarning)))
          {
            elementGuid = element.Id.GuidId;
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR,
            Resources.GettingElementGuidIdByIntId));
      }
      return result;
    }

    public static IResult CompleteElementsGuidsById(params IIdentifier[] ids)
    {
      CResult result = new CResult(Resources.GettingElementGuidIdByIntId);

      // A null or empty argument list returns a successful result without calling Initialize.
      if (ids == null || ids.Length == 0)
      {
        return result;
      }

      result.Check(Initialize());
      if (result.Error)
      {
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementGuidIdByIntId, Resources.FELEMENTS_INITIALIZE));

        return result;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          var table = new DataSetStruct.ElementsDataTable();

          // Keys must be unique, so the same IntId passed twice throws on Add. The exception is
          // caught below and the call ends with an error before any query runs.
          var sortedIds = new SortedList<int, IIdentifier>();
          foreach (var id in ids)
          {
            if (id != null && id.Kind == IdentifierKind.Local)
              sortedIds.Add(id.IntId, id);
          }

          // When every id was null or not Normal, return before querying, because an empty IN list
          // would be sent otherwise.
          if (sortedIds.Count == 0)
          {
            return result;
          }

          // Only ids of kind Normal are sent to the IN condition; null and other kinds keep their
          // current GuidId. The read fills the typed table itself, so results are taken from
          // table.Rows and not from a reader.
          result.Check(DALFExec.ExecuteCmd(new CDALRequest(table, new[]{ new CCondition(table.ElementIdColumn, SSOperationType.In, sortedIds.Keys)})));

          // Any id missing from the table, for example 3 asked and 2 found, fails the whole call
          // and no GuidId is set. Then no caller object is changed at all.
          if (!result || table.Count != sortedIds.Count)
          {
            result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.GettingElementGuidIdByIntId));

            return result;
          }

          foreach (DataSetStruct.ElementsRow element in table.Rows)
          {
            // Each row's ElementId is a key that was sent in the IN list, so the lookup finds an
            // entry. The Guid is written into the caller's own identifier objects, which is how
            // the result reaches the caller.
            sortedIds[element.ElementId].GuidId = element.Guid;
          }
        }
      }
      catch (Exception e)
      {
        result.Add(e);
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR,
                       Resources.GettingElementGuidIdByIntId));
      }

      return result;
    }

    /// <summary>
    /// Funkcja zwraca element spełniający podane kryteria (numer konta w podanej aplikacji 
    /// reprezentowanej przez guid)
    /// </summary>
    /// <param name="elementKindGuid">Guid aplikacji dla finansów musi być równe FElementKind.elementGuid.Konta</param>
    /// <param name="accountNo">Numer konta</param>
    /// <param name="iElement">Element o podanym numerze</param>
    public static IResult GetElementByKindAndAccount(Guid elementKindGuid,
        string accountNo,
        bool getExtInfo,
        out IElement iElement)
    {
      iElement = null;

      var result = EVRIVIKParamsValidator.Validate(Resources.GetElementByKindAndAccount,
          new CParamValidator(@"elementKindGuid", elementKindGuid, Guid.Empty),
          new CParamValidator(@"accountNo", accountNo, String.Empty));

      if (!result.Success)
      {
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GetElementByKindAndAccount));

        return result;
      }

      result.Check(Initialize());
      if (result.Error)
      {
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GetElementByKindAndAccount));

        return result;
      }

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          #region Pobranie konta

          IElementKind elementKind = null;
          result.Add(FElementKind.GetElementKindByGuid(elementKindGuid, out elementKind));
          if (!result.Success)
          {
            return result;
          }

          var dataTable = new DataSetStruct.ElementsDataTable();
          // When the kind lookup succeeds but gives no kind, no query runs. The empty table then
          // yields ElementNotFoundWarning below.
          if (elementKind != null)
          {
            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable,
                new CCondition(dataTable.ElementKindIdColumn, elementKind.Id.IntId),
                new CCondition(dataTable.AccountNoColumn, accountNo))));
          }

          if (!result.Success)
          {
            return result;
          }

          if (dataTable.Rows.Count > 0)
          {
            // Only the first row is used when more than one element of the kind has the same
            // account number.
            iElement = InstanceFromRow(dataTable[0]);

            if (getExtInfo && iElement != null)
            {
              // Reading ExtendedInfo only to make it load before return; the value itself is
              // discarded.
              var tmp = iElement.ExtendedInfo;
            }
          }
          else
          {
            // The warning names the kind Guid and the account number passed in, not the resolved
            // kind's int id.
            result.Add(new ElementNotFoundWarning(string.Format(Resources.ElementNotFountElKindAccountWarning, elementKindGuid, accountNo)));
          }

          #endregion
        }
      }
      catch (Exception e)
      {
        result.Add(e);
        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GetElementByKindAndAccount));
      }

      return result;
    }

    /// <summary>
    /// Metoda zwraca informację, czy dany element ma "Element referowany"
    /// </summary>
    /// <param name="guid">Guid elementu</param>
    /// <param name="reference">Informacja czy jest to element "Element akceptujący"</param>
    public static IResult IsElementReference(Guid guid, out bool reference)
    {
      // reference is always false; the locked block reads nothing.
      reference = false;
      var result = EVRIVIKParamsValidator.Validate(@"IsElementReference");

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
        }
      }
      catch (Exception e)
      {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Metoda zwraca listę wszystkich "Element referowanych" nazw aplikacji
    /// </summary>
    /// <param name="elemGuid">Guid elementu, którego "Element referowane" zwracamy</param>
    /// <param name="refApps">Zwracana lista guidów</param>
    public static IResult GetElementReferencedApps(Guid elemGuid, out List<string> refApps)
    {
      // refApps is always returned empty.
      refApps = new List<string>();
      var result = EVRIVIKParamsValidator.Validate(@"GetElementReferencedApps");

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
        }
      }
      catch (Exception e)
      {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Wyszukuje liczbę elementów należących do określonego rodzaju.
    /// </summary>
    /// <param name="elementKindId">Rodzaj elementów do pobrania.</param>
    /// <param name="count">Liczba znalezionych elementów wszystkich typów.</param>
    /// <returns>
    /// Pusty rezultat oznacza powodzenie. 
    /// Jeżeli nastąpiła jakakolwiek niepoprawność - rezultat o wykonaniu zawiera listę błędów.
    /// </returns>
    public static IResult GetElementsCount(IIdentifier elementKindId, out int count)
    {
      //Walidacja parametrów 
      var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementsOfKind,
        new CParamValidator(@"elementKindId", elementKindId, null, CIdentifier.Empty));

      // count is set after validation, so it is 0 on the early return below as well.
      count = 0;
      //kontynuacja metody wymaga wykonania wszystkich poprzednich operacji bez ostrzeżeń
      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          //Pobranie tabeli danych
          var thisDs = _DataSetStruct;

          //Wykonanie zapytania
          var res = DALFExec.ExecuteCmd(
                   new CDALRequest(null, null,
                                   CDALRequest.GetResCols(thisDs.Elements.ElementIdColumn),
                                 new IJoinCriteria[]
                                   {
                                       new CJoinCriteria(thisDs.Elements.ElementKindIdColumn,
                                           thisDs.ElementKinds.ElementKindIdColumn)
                                   },
                                   new ICondition[]
                                   {
                                     DALMaker.MakeIdentifierCondition(elementKindId, thisDs.Elements.ElementKindIdColumn,
                                                         thisDs.ElementKinds.GuidColumn)
                                   },
                                   null,
                                   new IAggregate[]
                                   {
                                       new CAggregate(thisDs.Elements.ElementIdColumn, AggregateType.count)
                                   },
                                   null, ResultSetModifiers.Distinct | ResultSetModifiers.DataReader));

          //Sprawdzenie wyniku zapytania
          if (!result.Check(res))
            return result;

          //Odczyt danych
          using (var dr = res.DataReader)
          {
            // count stays 0 when there is no row or the result shape is not a single column.
            if (dr != null && dr.Read() && dr.FieldCount == 1)
              count = dr.GetInt32(0);
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    public static IResult GetElementsCounts(ICollection<IIdentifier> elementKindIds, out Dictionary<IIdentifier, int> counts)
    {
      var result = CResult.New(@"Pobieranie liczby elementów określonych rodzajów");
      counts = new Dictionary<IIdentifier, int>();

      try
      {
        result.AddAndVerify(Initialize());

        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Each GetElementsCount call takes the state lock again inside the lock held here.
          foreach (var kind in elementKindIds)
          {
            int count;
            // A failed count still adds the kind, with 0, before AddAndVerify lets the next kind
            // run.
            result.AddAndVerify(GetElementsCount(kind, out count));
            // Dictionary.Add throws on a duplicate kind, and the catch ends the loop. Counts read
            // so far remain in the dictionary.
            counts.Add(kind, count);
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    public static IResult GetDynamicRequestParameters(DynamicReadDataParameters dynamicParams,
      out List<ICondition> conds, out List<IOrderedCol> orders)
    {
      // Both outputs stay null when validation or Initialize fails.
      conds = null;
      orders = null;

      //Walidacja parametrów 
      var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementsByFilter,
        new CParamValidator(@"dynamicParams", dynamicParams, null));

      //kontynuacja metody wymaga wykonania wszystkich poprzednich operacji bez ostrzeżeń
      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          var elements = new DataSetStruct.ElementsDataTable();

          // GetTableColumnNameForObjectField maps the fields in dynamicParams to columns of the
          // Elements table, with ElementId as the key column.
          result.Check(DynamicRequest.GetRequestParameters(dynamicParams,
            GetTableColumnNameForObjectField, elements, elements.ElementIdColumn, out conds, out orders));
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    /// <summary>
    /// Pobiera z bazy danych informację o elemencie wraz od zawartości pól REFERENCE i ACCEPTOR
    /// </summary>
    /// <param name="elementId">Identyfikator elementu do pobrania.</param>
    /// <param name="element">Zwracany obiekt reprezentujący zawartość struktury słownikowej.</param>
    /// <returns>
    /// Pusty rezultat oznacza powodzenie. 
    /// Jeżeli nastąpiła jakakolwiek niepoprawność - rezultat o wykonaniu zawiera listę błędów.
    /// </returns>
    [Obsolete(@"Używaj metody GetElement(IIdentifier elementId, out IElement element)")]
    [ObsoleteFrom(@"10.2.8.0")]
    public static IResult GetElementWithRef(IIdentifier elementId, out IElement element)
    {
      element = null;
      CResult result = new CResult(Resources.GettingElementById);

      // Check fails on an initialization error or warning, and element stays null.
      if (!result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          result.Add(_GetElement(elementId, out element));
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Pobiera z bazy danych elementy z przekazanymi join, where itp.
    /// </summary>
    /// <param name="elementKindId">Rodzaj szukanych elementów.</param>
    /// <param name="xtraJoins">Dodatkowe  polaczenia do wykonania.</param>
    /// <param name="xtraOrders">Warunki sortowania dodatkowye.</param>
    /// <param name="xtraConditions">Inne warunki odczytu</param>
    [Obsolete(@"FilterOptions zostały usunięte"), ObsoleteFrom(@"15.0.503.0")]
    public static IResult GetElements(out DREnumerable<CElement> elements,
              IIdentifier elementKindId,
              ICollection<IJoinCriteria> xtraJoins,
              ICollection<IOrderedCol> xtraOrders,
              ICollection<ICondition> xtraConditions,
              int rowsToRead,
              FilterOptions filterOptions)
    {
      // Cast from FilterOptions to FilterItems; this overload only forwards.
      return GetElements(out elements, elementKindId, xtraJoins, xtraOrders,
        xtraConditions, rowsToRead, (FilterItems)filterOptions);
    }

    public static IResult GetElements(out DREnumerable<CElement> elements,
      IIdentifier elementKindId,
      ICollection<IJoinCriteria> xtraJoins,
      ICollection<IOrderedCol> xtraOrders,
      ICollection<ICondition> xtraConditions,
      int rowsToRead,
      FilterItems filterItems)
    {
      elements = null;

      //Walidacja parametrów 
      var result = EVRIVIKParamsValidator.Validate(Resources.GetElements,
        new CParamValidator(@"filterItems", filterItems, null));

      //kontynuacja metody wymaga wykonania wszystkich poprzednich operacji bez ostrzeżeń
      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          var ds = new DataSetStruct();

          var conditions = new List<ICondition>();
          // A null or empty kind id adds no kind filter, so elements of all kinds are read.
          if (!CIdentifier.IsNullOrEmpty(elementKindId))
            conditions.Add(DALMaker.MakeIdentifierCondition(elementKindId, ds.ElementKinds.ElementKindIdColumn,
                                                            ds.ElementKinds.GuidColumn));

          if (xtraConditions != null && xtraConditions.Count > 0)
            conditions.AddRange(xtraConditions);

          DALDataReader dr;

          // Conditions on ElementKinds columns need the reader to join that table; this method
          // adds no join for it itself.
          if (!result.Check(_GetElementsReader(null, out dr, null, xtraJoins, conditions, xtraOrders, null, null,
            rowsToRead, false, false, filterItems)))
            return result;

          // The reader is handed to DREnumerable and is not disposed here, so the caller must
          // enumerate or dispose the result to release it.
          elements = new DREnumerable<CElement>(dr);
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Wyszukuje liczbe elementów należących do określonego rodzaju i spełniające podane kryteria.
    /// </summary>
    /// <param name="count">Liczba znalezionych elementów wszystkich typów.</param>
    /// <param name="elementKindId">Rodzaj elementów do pobrania.</param>
    /// <param name="xtraJoins">Dodatkowe  polaczenia do wykonania.</param>
    /// <param name="xtraConditions">Inne warunki odczytu</param>
    /// <param name="filterItems">Rodzaj filtrowania wyników zapytania do bazy danych.</param>
    /// <returns>
    /// Pusty rezultat oznacza powodzenie. 
    /// Jeżeli nastąpiła jakakolwiek niepoprawność - rezultat o wykonaniu zawiera listę błędów.
    /// </returns>
    public static IResult GetElementsCount(out int count,
      IIdentifier elementKindId,
      ICollection<IJoinCriteria> xtraJoins,
      ICollection<ICondition> xtraConditions,
      FilterItems filterItems)
    {
      count = 0;
      //Walidacja parametrów 
      var result = EVRIVIKParamsValidator.Validate(@"Odczyt liczby elementów spełniających warunki",
        new CParamValidator(@"filterItems", filterItems, null));

      //kontynuacja metody wymaga wykonania wszystkich poprzednich operacji bez ostrzeżeń
      if (!result || !result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          var ds = new DataSetStruct();

          var conditions = new List<ICondition>();
          if (!CIdentifier.IsNullOrEmpty(elementKindId))
            conditions.Add(DALMaker.MakeIdentifierCondition(elementKindId, ds.ElementKinds.ElementKindIdColumn,
                                                    ds.ElementKinds.GuidColumn));

          if (xtraConditions != null && xtraConditions.Count > 0)
            conditions.AddRange(xtraConditions);

          DALDataReader dr;

          // A null reader with no error returns success and a count of 0.
          if (result.Check(_GetElementsCountReader(out dr, xtraJoins, conditions, filterItems)).Error ||
              dr == null)
            return result;

          using (dr)
          {
            if (dr != null && dr.Read() && dr.FieldCount == 1)
            {
              count = dr.GetInt32(0);
            }
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Pobiera z bazy danych elementy z przekazanymi join, where itp.
    /// </summary>
    /// <param name="elementKindShortcut">Skrót rodzaju poszukiwanych elementów.</param>
    /// <param name="xtraJoins">Dodatkowe  polaczenia do wykonania.</param>
    /// <param name="xtraOrders">Warunki sortowania dodatkowye.</param>
    /// <param name="xtraConditions">Inne warunki odczytu</param>
    /// <param name="readAttributes">Czy odczytywać atrybuty wraz yz elementami.</param>
    /// <param name="distinct">Czy ograniczać liczbę rekordów do unikalnych wierszy.</param>
    public static IResult GetElementsByKindShortcut(out DREnumerable<CElement> elements,
                                                    string elementKindShortcut,
                                                    ICollection<IJoinCriteria> xtraJoins,
                                                    ICollection<IOrderedCol> xtraOrders,
                                                    ICollection<ICondition> xtraConditions,
                                                    int rowsToRead,
                                                    bool readAttributes,
                                                    bool distinct)
    {
      elements = null;
      CResult result = new CResult(Resources.GetElements);

      if (!result.Check(Initialize()))
        return result;

      var ds = _DataSetStruct;
      var conditions = new List<ICondition>();

      // A null or empty shortcut gives no kind filter.
      if (!String.IsNullOrEmpty(elementKindShortcut))
        conditions.Add(new CCondition(ds.ElementKinds.ShortcutColumn, elementKindShortcut));

      if (xtraConditions != null)
        conditions.AddRange(xtraConditions);

      // The filter is on ElementKinds.Shortcut; the overload called uses an empty FilterItems.
      return GetElements(out elements, xtraJoins, xtraOrders, conditions, rowsToRead,
                                     readAttributes, distinct);
    }

    public static IResult GetElements(out DREnumerable<CElement> elements, IIdentifier elementKindId,
              ICollection<IJoinCriteria> xtraJoins,
              ICollection<IOrderedCol> xtraOrders,
              ICollection<ICondition> xtraConditions,
              int rowsToRead)
    {
      // Attributes are not read and rows are not made distinct.
      return GetElements(out elements, elementKindId, xtraJoins, xtraOrders, xtraConditions, rowsToRead, false, false);
    }

    /// <summary>
    /// Pobiera z bazy danych elementy z przekazanymi join, where itp.
    /// </summary>
    /// <param name="elementKindId">Rodzaj szukanych elementów.</param>
    /// <param name="xtraJoins">Dodatkowe  polaczenia do wykonania.</param>
    /// <param name="xtraOrders">Warunki sortowania dodatkowye.</param>
    /// <param name="xtraConditions">Inne warunki odczytu</param>
    /// <param name="rowsToRead">Ograniczenie rozmiaru stronicowanie</param>
    /// <param name="readAttributes">Czy odczytywać atrybuty wraz yz elementami.</param>
    public static IResult GetElements(out DREnumerable<CElement> elements,
              IIdentifier elementKindId,
              ICollection<IJoinCriteria> xtraJoins,
              ICollection<IOrderedCol> xtraOrders,
              ICollection<ICondition> xtraConditions,
              int rowsToRead,
              bool readAttributes,
              bool distinct)
    {
      elements = null;
      CResult result = new CResult(Resources.GetElements);

      if (!result.Check(Initialize()))
        return result;

      var ds = _DataSetStruct;
      var conditions = new List<ICondition>();

      if (!CIdentifier.IsNullOrEmpty(elementKindId))
        conditions.Add(DALMaker.MakeIdentifierCondition(elementKindId, ds.ElementKinds.ElementKindIdColumn,
                                                        ds.ElementKinds.GuidColumn));

      if (xtraConditions != null)
        conditions.AddRange(xtraConditions);

      return GetElements(out elements, xtraJoins, xtraOrders, conditions, rowsToRead,
                                     readAttributes, distinct);
    }

    /// <summary>
    /// Pobiera z bazy danych elementy z przekazanymi join, where itp.
    /// </summary>
    /// <param name="xtraJoins">Dodatkowe  polaczenia do wykonania.</param>
    /// <param name="xtraOrders">Warunki sortowania dodatkowye.</param>
    /// <param name="xtraConditions">Inne warunki odczytu</param>
    /// <param name="readAttributes">Czy odczytywać atrybuty wraz yz elementami.</param>
    /// <param name="distinct">Czy ograniczać zapytanie do wierszy unikalnych.</param>
    public static IResult GetElements(out DREnumerable<CElement> elements,
              ICollection<IJoinCriteria> xtraJoins,
              ICollection<IOrderedCol> xtraOrders,
              ICollection<ICondition> xtraConditions,
              int rowsToRead,
              bool readAttributes,
              bool distinct)
    {
      elements = null;
      CResult result = new CResult(Resources.GetElements);

      if (!result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DALDataReader dr;

          // An empty FilterItems is passed, so these overloads apply no item filtering.
          if (!result.Check(_GetElementsReader(null, out dr, null, xtraJoins, xtraConditions, xtraOrders, null,
                                     null, rowsToRead, readAttributes, distinct, new FilterItems())))
            return result;

          // The true flag tells DREnumerable that the reader also carries attribute columns; it
          // must match readAttributes given to the reader.
          if (readAttributes)
            elements = new DREnumerable<CElement>(dr, true);
          else
            elements = new DREnumerable<CElement>(dr);
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }
    #endregion
  }
}
