/*
 * Provides classification functions: removing one or several classifications, building or checking
 * a classification's database view, deriving dimension column alias names, testing whether a
 * definition uses a dimension, and setting or caching dimension defaults. Public methods follow
 * one pattern. They validate parameters, call Initialize, and then do their work while holding the
 * lock from FApplication.AcquireStateLockIf for the FirmLoggedOn state. Any exception becomes part
 * of the returned result instead of being rethrown. The removal methods change the database inside
 * a transaction, and they only update the in-memory session DataSet and raise change events after
 * Complete has been called.
 */
namespace Lorvomex.Common.StructTree.Struct
{
   using Lorvomex.Common.Defs;
   using System;
   using System.Collections.Generic;
   using System.Transactions;
   using Lorvomex.Common.StructTree;
   using Lorvomex.Common.Conflicts;
   using Lorvomex.Common.Users;
   using Lorvomex.Common.DAL;
   using Lorvomex.Common.Criteria;
   using System.Data;
   using System.Data.SqlClient;
   using Lorvomex.Common.Dictionaries;
   using System.Linq;
   using Lorvomex.Common.Application;
   using System.Data.Common;
   using Lorvomex.Common.Essets;

   /// <summary>
   /// Klasa funkcji struktury obsługujących klasyfikacje
   /// </summary>
   public static partial class FClasifications
   {
      #region Extra methods
      /// <summary>
      /// Loads the classification and turns it into a view request with
      /// _CreateViewRequestClasification. It then stores that request in the database under the
      /// name from _GetClasificationViewName. Failures at any step are added to the returned result
      /// and stop the remaining steps.
      /// </summary>
      static private IResult _CreateViewForClasification(IIdentifier clasificationId)
      {
         CResult lResult = new CResult("CreateViewForClasification");
         IClasification clasification = null;
         if (lResult.Check(_GetClasification(clasificationId, false, out clasification)).Error)
            return lResult;
         // The lookup can succeed and still produce no classification, so a missing classification
         // is reported here as a not-found error.
         if (clasification == null)
         {
            lResult.Add(new ClasificationNotFoundException(clasificationId));
            return lResult;
         }
         CDALRequest request = null;
         if (lResult.Check(_CreateViewRequestClasification(clasification, out request)).Error)
            return lResult;
         IDALResult xresult = DALFExec.StoreRequest(_GetClasificationViewName(clasification), request);
         lResult.Check(xresult);
         return lResult;
      }
      /// <summary>
      /// Builds the same view request as _CreateViewForClasification. Instead of storing it, the
      /// method asks DALFExec.IsRequestStoredOnDB whether that request is already stored under the
      /// view name.
      /// </summary>
      static IResult _IsClasViewInstalled(IIdentifier clasificationId, out bool installed)
      {
         // Set before anything else so that every early return reports the view as not installed.
         installed = false;
         CResult lResult = new CResult("_IsClasViewInstalled");
         IClasification clasification = null;
         if (lResult.Check(_GetClasification(clasificationId, false, out clasification)).Error)
            return lResult;
         if (clasification == null)
         {
            lResult.Add(new ClasificationNotFoundException(clasificationId));
            return lResult;
         }
         CDALRequest request = null;
         if (lResult.Check(_CreateViewRequestClasification(clasification, out request)).Error)
            return lResult;

         IDALResult xresult = DALFExec.IsRequestStoredOnDB(_GetClasificationViewName(clasification), String.Empty, request, out installed);
         lResult.Check(xresult);
         return lResult;
      }
      /// <summary>
      /// Usunięcie pojedynczej klasyfikacji
      /// </summary>
      /// <param name="clasificationId">Identyfikator klasyfikacji</param>
      /// <returns>Rezultat funkcji</returns>
      public static IResult RemoveClasification(IIdentifier clasificationId)
      {
         CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.RemoveClasificationDef,
                       new IParamValidator[] { new CParamValidator("clasificationId", clasificationId) });
         if (!result.Success)
            return result;
         // Initialize runs only after the parameter check, and before the lock is taken.
         result.Check(Initialize());
         if (!result.Success)
            return result;
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               // The delete permission is checked before the transaction opens. A refused deletion
               // therefore never touches the database.
               result.Add(CanChangeClasification(clasificationId, DataChangeType.Delete));
               if (!result.Success)
                  return result;
               // Every database change below is rolled back unless Complete is reached. Each early
               // return inside this block leaves the transaction incomplete.
               using (TransScope lTransScope = new TransScope())
               {
                  DataSetClasifications.ClasificationsDataTable ClasificationsData = new DataSetClasifications.ClasificationsDataTable();
                  // The definition row is read by its integer id only. The Guid part of the
                  // identifier is not used here.
                  result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ClasificationsData, new CCondition(ClasificationsData.IdColumn, clasificationId.IntId))));
                  if (!result.Success)
                     return result;
                  // A missing definition is reported as a warning with an info text. The method
                  // returns before anything is deleted.
                  if (ClasificationsData.Rows.Count == 0)
                  {
                     result.Add(new ClasificationNotFoundWarning(clasificationId));
                     result.AddInfo("Nie znaleziono klasyfikacji o podanym identyfikatorze");
                     return result;
                  }
                  // The table name is read before Delete, because ADO.NET does not allow reading
                  // the current values of a row once it is marked deleted.
                  string lTableName = _GetClasificationTableName(ClasificationsData[0]);
                  ClasificationsData.Rows[0].Delete();
                  result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ClasificationsData)));
                  if (!result.Success)
                     return result;
                  // If the session DataSet has no table for this classification, the method
                  // returns an error without completing the transaction. The definition-row delete
                  // that was just saved is then rolled back.
                  if (SessionData.ClasificationTablesDataSet.Tables[lTableName] == null)
                  {
                     result.Add(new ClasificationTableNotFoundException(lTableName));
                     result.AddInfo("Nie znaleziono odpowiedniej tabeli klasyfikacji w obiekcie DataSet tabel klasyfikacji");
                     return result;
                  }
                  // Relations are uninstalled before the table itself. Both commands run before
                  // the result is checked, so errors from both are collected.
                  result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallRelations", SessionData.ClasificationTablesDataSet.Tables[lTableName])));
                  result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallTable", SessionData.ClasificationTablesDataSet.Tables[lTableName])));
                  if (!result.Success)
                     return result;
                  if (result.Success)
                  {
                     // The transaction is marked complete before the in-memory cleanup. The
                     // DataSet is therefore changed only when the database work succeeded. Parent
                     // relations and constraints are cleared first because
                     // DataTableCollection.Remove rejects a table that still takes part in them.
                     lTransScope.Complete();
                     SessionData.ClasificationTablesDataSet.Tables[lTableName].ParentRelations.Clear();
                     SessionData.ClasificationTablesDataSet.Tables[lTableName].Constraints.Clear();
                     SessionData.ClasificationTablesDataSet.Tables.Remove(lTableName);
                     OnClasificationChanged(new DataChangedEventArgs(clasificationId, DataChangeType.Delete), false);
                  }
               }
            }
         }
         catch (Exception e)
         {
            // The exception is recorded in the result. The transaction scope is disposed without
            // Complete, so its changes are rolled back.
            result.Add(e);
         }
         finally
         {
            // Runs for every path that entered the try block, including the early returns inside
            // it. The classification cache is therefore dropped whether or not the removal
            // succeeded.
            SessionData.ClearClasificationsCacheOnly();
         }
         return result;
      }
      /// <summary>
      /// Usuwa klasyfikacje
      /// </summary>
      /// <param name="clasificationsIds"></param>
      /// <returns></returns>
      public static IResult RemoveClasifications(ICollection<IIdentifier> clasificationsIds)
      {
         // Handles a whole set of classifications in one transaction. Classifications that fail
         // the permission check are reported in the result.
         CResult result = CResult.New(ClasificationsResources.RemoveClasificationDefs);
         result.AddAndVerify(Initialize());
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               DataSetClasifications.ClasificationsDataTable ClasificationsData = new DataSetClasifications.ClasificationsDataTable();
               List<ICondition> xconditions = new List<ICondition>(); // warunki wyszukania
               // Builds one Or-combined equality condition per identifier, on IntId only. A null
               // collection throws here, and the outer catch turns that exception into an error in
               // the result.
               foreach (IIdentifier item in clasificationsIds)
               {
                  result.AddAndVerify(CanChangeClasification(item, DataChangeType.Delete)); // nie ma sensu usuwać, bo i tak skończy się na rollbacku
                  xconditions.Add(new CCondition(SSLogic.Or, ClasificationsData.IdColumn, SSOperationType.Equal, item.IntId));
               }
               // TransactionScopeOption.Required joins an ambient transaction if one exists;
               // otherwise it starts a new one.
               using (TransScope lTransScope = new TransScope(System.Transactions.TransactionScopeOption.Required))
               {
                  Dictionary<IIdentifier, string> dualKeyClassDict = new Dictionary<IIdentifier, string>(); // tabela odwzorowująca identyfikatory na nazwy tabel (definicji) klasyfikacji
                  // Only the Id, Guid and TableName columns are requested. The reader below reads
                  // them by ordinals 0, 1 and 2, so this order must stay in step with it.
                  List<IResultColumn> columns = new List<IResultColumn>()
                  {
                     new CResultColumn(ClasificationsData.IdColumn),
                     new CResultColumn(ClasificationsData.GuidColumn),
                     new CResultColumn(ClasificationsData.TableNameColumn)
                  };
                  IDALResult queryResult = DALFExec.ExecuteCmd(new CDALRequest(ClasificationsData, columns, xconditions));
                  result.AddAndVerify(queryResult);
                  // The query result or its reader can be null. The reader is disposed by the
                  // using block once all rows are read.
                  if (queryResult != null && queryResult.DataReader != null)
                     using (queryResult.DataReader)
                     {
                        try
                        {
                           while (queryResult.DataReader.Read())
                           {
                              // Each row is mapped from a CIdentifier built from its integer id
                              // and Guid to the classification's table name.
                              dualKeyClassDict.Add(new CIdentifier(queryResult.DataReader.GetInt32(0), queryResult.DataReader.GetGuid(1)), queryResult.DataReader.GetString(2));
                           }
                        }
                        catch (Exception ex)
                        {
                           // A read failure is added to the result. Rows read before the failure
                           // stay in the dictionary.
                           result.AddAndVerify(ex);
                        }
                     }
                  // Views are dropped first, before the definition rows are deleted and their
                  // tables uninstalled.
                  result.AddAndVerify(DeleteViewsForClasifications(dualKeyClassDict.Values));
                  // Deletes the definition rows with the same conditions the query used.
                  result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(ClasificationsData, xconditions.ToArray())));
                  foreach (String tableName in dualKeyClassDict.Values)
                  {
                     // Tables that are missing from the session DataSet are skipped without an
                     // error here, which differs from the single-item removal.
                     if (SessionData.ClasificationTablesDataSet.Tables[tableName] != null)
                     {
                        result.AddAndVerify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallRelations", SessionData.ClasificationTablesDataSet.Tables[tableName])));
                        result.AddAndVerify(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandUninstallTable", SessionData.ClasificationTablesDataSet.Tables[tableName])));
                     }
                  }
                  // The transaction is completed only when the accumulated result converts to
                  // true.
                  if (result)
                  {
                     lTransScope.Complete();
                     // Each table is cleaned up in its own try block. A failure on one table does
                     // not stop the others. A change event is raised only for tables that were
                     // actually removed from the DataSet.
                     foreach (KeyValuePair<IIdentifier, String> item in dualKeyClassDict)
                        try
                        {
                           if (SessionData.ClasificationTablesDataSet.Tables.Contains(item.Value))
                           {
                              SessionData.ClasificationTablesDataSet.Tables[item.Value].ParentRelations.Clear();
                              SessionData.ClasificationTablesDataSet.Tables[item.Value].Constraints.Clear();
                              SessionData.ClasificationTablesDataSet.Tables.Remove(item.Value);
                              OnClasificationChanged(new DataChangedEventArgs(item.Key, DataChangeType.Delete), false);
                           }
                        }
                        catch
                        {
                        }
                  }
               }
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         finally
         {
            SessionData.ClearClasificationsCacheOnly();
         }
         return result;
      }
      /// <summary>
      /// Drops the database view for each classification table name. A null or empty collection
      /// returns a fresh result without running any command.
      /// </summary>
      private static IResult DeleteViewsForClasifications(ICollection<String> tablesNames)
      {
         CResult result = CResult.New("Usunięcie widoków dla klasyfikacji");
         if (tablesNames != null && tablesNames.Count > 0)
         {
            // Uses TransactionScopeOption.Required, so it joins an ambient transaction if one is
            // present.
            using (TransactionScope lTransScope = new TransactionScope(System.Transactions.TransactionScopeOption.Required))
            {
               foreach (String tableName in tablesNames)
               {
                  // Each drop command gets a new classification table as its request table. The
                  // view name comes from the _GetClasificationViewName overload that takes a table
                  // name.
                  DataSetClasifications.ClasificationsDataTable classTable = new DataSetClasifications.ClasificationsDataTable();
                  CDALRequest request = new CDALRequest("EVRIVIKReservedCommandDropView", classTable, new DALParameter[0]);
                  request.Parameters.Add(new DALParameter("viewName", DbType.String, _GetClasificationViewName(tableName)));
                  result.AddAndVerify(DALFExec.ExecuteCmd(request));
               }
               // Complete is reached after the loop whatever the individual results. Failures are
               // reported through the returned result.
               lTransScope.Complete();
            }
         }
         return result;
      }
      #endregion Extra methods
      #region Dimensions specifics
      #region DimColumnName
      /// <summary>
      /// Uzyskuje nazwę aliasu kolumny dla przekazanego wymiaru
      /// </summary>
      /// <param name="dimId">Id wymiaru</param>
      /// <param name="dimColumnName">Nazwa aliasu kolumny</param>
      /// <returns>Rezultat funkcji</returns>
      public static IResult GetDimColumnName(IIdentifier dimId, out string dimColumnName)
      {
         // The out value stays null when validation or Initialize fails. It becomes an empty
         // string when the dimension has no symbol.
         dimColumnName = null;
         CResult result = EVRIVIKParamsValidator.Validate("GetDimColumnName",
                       new IParamValidator[] {new CParamValidator("dimId", dimId, !CIdentifier.IsNullOrEmpty(dimId))});
         if (!result || !result.Check(Initialize()))
            return result;
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               // DimColumnName can throw through EVRIVIKUtility.Verify. That exception is caught
               // below and recorded in the result.
               dimColumnName = DimColumnName(dimId);
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }
      /// <summary>
      /// Uzyskuje nazwę aliasu kolumny dla przekazanego wymiaru
      /// </summary>
      /// <param name="dimSymbol">Symbol wymiaru</param>
      /// <param name="dimColumnName">Nazwa aliasu kolumny</param>
      /// <returns>Rezultat funkcji</returns>
      public static IResult GetDimColumnName(string dimSymbol, out string dimColumnName)
      {
         // Same flow as the identifier overload, but the symbol is used directly without a
         // dimension lookup.
         dimColumnName = null;
         CResult result = EVRIVIKParamsValidator.Validate("GetDimColumnName",
                       new IParamValidator[] {new CParamValidator("dimSymbol", dimSymbol, !String.IsNullOrEmpty(dimSymbol))});
         if (!result || !result.Check(Initialize()))
            return result;
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               dimColumnName = DimColumnName(dimSymbol);
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }
      /// <summary>
      /// Pomocnicza funkcja zwracająca pełną nazwę aliasu wymiaru w postaci 'CDim_Składnik_eK'
      /// </summary>
      /// <param name="dimId">Parametry Id wymiaru</param>
      /// <returns>Nazwa wymiaru</returns>
      public static string DimColumnName(IIdentifier dimId)
      {
         // An unknown dimension gives an empty symbol and so an empty column name rather than an
         // error. A failed lookup goes through EVRIVIKUtility.Verify instead.
         EVRIVIKUtility.Verify(_GetDimSymbol(dimId, out string sym));
         if (String.IsNullOrEmpty(sym))
            return String.Empty;
         return DimColumnName(sym);
      }
      /// <summary>
      /// Pomocnicza funkcja zwracająca pełna nazwę aliasu wymiaru w postaci tabeli 'CDim_Składnik_eK'
      /// </summary>
      /// <param name="dimSymbol">Symbol wymiaru - jeśli wymiar oznacza składnik to powinien być postaci np: '3001'. Podanie Symbolu w pełnej postaci 'wymiar/3001/S14' spowoduje ze funkcja zwroci wartość pocodzącą z wymiaru: '3001'.</param>
      /// <returns>Nazwa wymiaru</returns>
      public static string DimColumnName(string dimSymbol)
      {
         // An empty or null symbol gives an empty name instead of a formatted name.
         if (String.IsNullOrEmpty(dimSymbol))
            return String.Empty;
         // ParsedSymbol reduces the symbol, and every space in its output becomes '#'. That text
         // is then inserted into ClasificationDimensionColumnNameFormat. For example, a parsed
         // symbol 'A B' is inserted as 'A#B'.
         return EVRIVIKUtility.FormatString(ClasificationDimensionColumnNameFormat, CDimension.ParsedSymbol(dimSymbol).Replace(" ", "#"));
      }
      #endregion DimColumnName

      #region DimColumnValueName
      /// <summary>
      /// Uzyskuje Nazwę kolumny przechowującą wartość przypisaną w zależności od typu 
      /// </summary>
      /// <param name="dimSymbol">Symbol wymiaru - jeśli wymiar oznacza składnik to powinien być postaci np: '3001'. Podanie Symbolu w pełnej postaci 'wymiar/3001/S14' spowoduje ze funkcja zwroci wartość pocodzącą z wymiaru: '3001'.</param>
      /// <returns>Pełna nazwa kolumny</returns>
      public static string GetDimColumnValueName(string dimSymbol)
      {
         if (String.IsNullOrEmpty(dimSymbol))
            return String.Empty;
         // The value column is always the alias column name plus a suffix, so both names stay in
         // step.
         var dimColumnName = DimColumnName(dimSymbol);
         return GetDimColumnValueNameFromDimColumnName(dimColumnName);
      }
      /// <summary>
      /// Uzyskuje Nazwę kolumny przechowującą wartość przypisaną w zależności od typu 
      /// </summary>
      /// <param name="dimColumnName">Pełna nazwa kolumny opisującej wymiar</param>
      /// <returns>Pełna nazwa kolumny</returns>
      public static string GetDimColumnValueNameFromDimColumnName(string dimColumnName)
      {
         // An empty input stays empty, which keeps a bare '_Val' name from being produced.
         if (String.IsNullOrEmpty(dimColumnName))
            return String.Empty;
         // For example, an alias 'X' gives the value column name 'X_Val'.
         return dimColumnName + "_Val";
      }
      #endregion DimColumnValueName
      #region GetDimSymbol
      /// <summary>
      /// Funkcja uzyskuje symbol wymiaru dla podanego identyfikatora
      /// </summary>
      /// <param name="dimId">Identyfkator wymiaru</param>
      /// <param name="dimSymbol">Parametr wyjściowy - Symbol wymiaru</param>
      /// <returns>Rezultat funkcji</returns>
      public static IResult GetDimSymbol(IIdentifier dimId, out string dimSymbol)
      {
         // Null when validation or Initialize fails. Otherwise it gets whatever _GetDimSymbol
         // assigns, which is an empty string when no dimension is found.
         dimSymbol = null;
         CResult result = EVRIVIKParamsValidator.Validate("GetDimSymbol", new IParamValidator[] { new CParamValidator("dimId", dimId, !CIdentifier.IsNullOrEmpty(dimId)) });
         if (!result || !result.Check(Initialize()))
            return result;
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               result.Check(_GetDimSymbol(dimId, out dimSymbol));
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }
      /// <summary>
      /// Looks up the dimension with FDimensions.GetDimension and returns its Symbol. The validator
      /// is given an empty list of parameters.
      /// </summary>
      private static IResult _GetDimSymbol(IIdentifier dimId, out string dimSymbol)
      {
         CResult result = EVRIVIKParamsValidator.Validate("_GetDimSymbol", new IParamValidator[] { });
         // Set before the lookup, so the out value is an empty string both when the lookup fails
         // and when it finds nothing.
         dimSymbol = String.Empty;
         IDimension dimension = null;
         if (!result.Check(FDimensions.GetDimension(dimId, out dimension)))
            return result;
         // A successful lookup can still return no dimension. In that case the symbol stays empty
         // with no error.
         if (dimension != null)
            dimSymbol = dimension.Symbol;
         return result;
      }
      #endregion GetDimSymbol
      #region HasDimension
      /// <summary>
      /// Sprawdza czy klasyfikacja z przekazanym identyfikatorem ma wymiar z definicji
      /// </summary>
      /// <param name="clasificationDefId">Identyfikator definicji klasyfikacji</param>
      /// <param name="dimensionId">Identyfikator wymiaru globalnego</param>
      /// <param name="hasDimension">Parametr wyjściowy - true jeśli sprawdziło i jest</param>
      /// <returns>Rezultat funkcji</returns>
      public static IResult HasDimension(IIdentifier clasificationDefId, IIdentifier dimensionId, out bool hasDimension)
      {
         // Stays false unless the query below returns a row, including when validation fails or
         // the reader is null.
         hasDimension = false;
         CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationHasDimension,
                       new IParamValidator[] 
                  {
                     new CParamValidator("clasificationDefId", clasificationDefId, !CIdentifier.IsNullOrEmpty(clasificationDefId)),
                     new CParamValidator("dimensionId", dimensionId, !CIdentifier.IsNullOrEmpty(dimensionId))
                  });
         if (!result || !result.Check(Initialize()))
            return result;
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               DataSetClasifications.ClasificationDimsDataTable ClasificationDimsData = new DataSetClasifications.ClasificationDimsDataTable();
               DataSetClasifications.ClasificationsDefDataTable ClasificationsDefData = new DataSetClasifications.ClasificationsDefDataTable();
               DataSetClasifications.DimensionsDataTable DimensionsData = new DataSetClasifications.DimensionsDataTable();
               // Joins the classification-dimension link table with the definitions and the
               // dimensions. It filters by both identifiers through MakeIdentifierCondition on
               // their Id and Guid columns. It asks for a DataReader and at most one row, because
               // only existence matters.
               IDALResult queryResult = DALFExec.ExecuteCmd(new CDALRequest(null, null
                  ,
                  new IResultColumn[]
                        {
                           new CResultColumn(ClasificationDimsData.DimensionsIdColumn)
                        }
                  ,
                  new IJoinCriteria[]
                        {
                           new CJoinCriteria(ClasificationDimsData.ClasificationsDefIdColumn, ClasificationsDefData.IdColumn)
                        ,
                           new CJoinCriteria(ClasificationDimsData.DimensionsIdColumn, DimensionsData.IdColumn)
                        }
                  ,
                  new ICondition[]
                        {
                           DALMaker.MakeIdentifierCondition(clasificationDefId, ClasificationsDefData.IdColumn, ClasificationsDefData.GuidColumn)
                        ,
                           DALMaker.MakeIdentifierCondition(dimensionId, DimensionsData.IdColumn, DimensionsData.GuidColumn)
                        }
                  ,
                  null, null, null, ResultSetModifiers.DataReader)
 {RowsToRetrieve = 1});
               if (!result.Check(queryResult))
                  return result;
               if (queryResult.DataReader == null)
                  return result;
               using (queryResult.DataReader)
                  while (queryResult.DataReader.Read())
                  {
                     // Any returned row means the definition uses the dimension. With
                     // RowsToRetrieve set to 1, the loop runs at most once.
                     hasDimension = true;
                  }
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }
      #endregion HasDimension
      /// <summary>
      /// Ustawia wartości domyślne dla wymiarów definicji klasyfikacji z kolekcji przekazanej w parametrze
      /// </summary>
      /// <param name="clasificationDefId">Id definicji klasyfikacji </param>
      /// <param name="dimensionsNdefaults">Id wymiaru z elementem jako wymiar oraz elementem jako ustawianym 'defaultem' </param>
      /// <returns>wynik funkcji </returns>
      public static IResult SetDimensionsDefaultValues(IIdentifier clasificationDefId, Dictionary<IIdentifier, object> dimensionsNdefaults)
      {
         CResult result = EVRIVIKParamsValidator.Validate("SetDimensionsDefaultValues", new IParamValidator[] { new CParamValidator("clasificationDefId", clasificationDefId) });
         result.Check(Initialize());
         if (result.Error)
            return result;
         try
         {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
               // An identifier with a negative IntId is replaced by the Id and Guid of the
               // definition row that _GetClasificationDef returns for it. The private method then
               // receives the resolved identifier.
               if (clasificationDefId.IntId < 0)
               {
                  DataSetClasifications.ClasificationsDefRow fakeRow = null;
                  result.Check(_GetClasificationDef(clasificationDefId, out fakeRow));
                  if (result.Error)
                     return result;
                  clasificationDefId = new CIdentifier(fakeRow.Id, fakeRow.Guid);
               }
               result.Check(_SetDimensionsDefaultValues(clasificationDefId, dimensionsNdefaults));
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }

      /// <summary>
      /// Ustawia wartości domyślne dla wymiarów definicji klasyfikacji z kolekcji przekazanej w parametrze
      /// </summary>
      /// <param name="clasificationDefId">Id definicji klasyfikacji </param>
      /// <param name="dimensionsNdefaults">Id wymiaru z elementem jako wymiar oraz elementem jako ustawianym 'defaultem' </param>
      /// <returns>wynik funkcji </returns>
      private static IResult _SetDimensionsDefaultValues(IIdentifier clasificationDefId, Dictionary<IIdentifier, object> dimensionsNdefaults)
      {
         // Requires a non-empty identifier whose Kind includes the Local flag.
         CResult result = EVRIVIKParamsValidator.Validate("SetDimensionsDefaultValues", new IParamValidator[] { new CParamValidator("clasificationDefId", clasificationDefId, !CIdentifier.IsNullOrEmpty(clasificationDefId) && (clasificationDefId.Kind & IdentifierKind.Local) == IdentifierKind.Local) });
         if (result.Error)
            return result;
         try
         {
            DataSetClasifications.ClasificationDimsDataTable ClasificationDimsData = new DataSetClasifications.ClasificationDimsDataTable();
            // Reads every dimension link row of the definition by its integer id.
            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(ClasificationDimsData, new CCondition(ClasificationDimsData.ClasificationsDefIdColumn, clasificationDefId.IntId))));
            if (!result.Success)
               return result;
            Dictionary<int, object> dimsInts = null;
            // Re-keys the caller's dictionary by integer dimension id so it can be matched against
            // DimensionsId on each row.
            result.Check(_GetDimsValuesByDimIntId(dimensionsNdefaults, out dimsInts));
            if (!result.Success)
               return result;
            foreach (DataSetClasifications.ClasificationDimsRow item in ClasificationDimsData)
            {
               // Only dimensions present in the caller's dictionary get a new default. All other
               // rows keep their stored value.
               if (dimsInts.ContainsKey(item.DimensionsId))
               {
                  string encodedValue = "";
                  string idTypeOID = "";
                  // The value is encoded to a string for storage. The type OID output is not used.
                  // The first encoding error returns before anything is saved.
                  result.Check(_CoderUtil.ToStringEncode(dimsInts[item.DimensionsId], out encodedValue, out idTypeOID));
                  if (result.Error)
                     return result;
                  item.DefaultValue = encodedValue;
               }
            }
            // A single save writes all changed rows.
            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", ClasificationDimsData)));
            // The cached defaults for this definition are removed after a successful save.
            // GetCachedDimensionsDefaultValues then builds the next read from the stored rows.
            if (result.Success && SessionData.CachedDimensionsDefaultValues.ContainsKey(clasificationDefId.IntId))
               SessionData.CachedDimensionsDefaultValues.Remove(clasificationDefId.IntId);
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }

      /// <summary>
      /// Builds a map from integer dimension id to default value for a definition, and stores it in
      /// SessionData.CachedDimensionsDefaultValues under the definition's integer id.
      /// </summary>
      static IResult GetCachedDimensionsDefaultValues(IIdentifier clasificationDefId, out Dictionary<int, object> dimensionsNdefaults)
      {
         CResult result = new CResult("GetCashedDimensionsDefaultValues");
         dimensionsNdefaults = null;
         try
         {
            IClasificationDef clasificationDef;
            result.Check(_GetClasificationDef(clasificationDefId, out clasificationDef));
            if (result.Error)
               return result;
            SessionData.CachedDimensionsDefaultValues = new Dictionary<int, Dictionary<int, object>>();
            if (SessionData.CachedDimensionsDefaultValues.ContainsKey(clasificationDef.Id.IntId))
               dimensionsNdefaults = SessionData.CachedDimensionsDefaultValues[clasificationDefId.IntId];
            else
            {
               dimensionsNdefaults = new Dictionary<int, object>();
               List<IClasificationDimension> dimensions = null;
               result.Check(_GetAllDimensions(clasificationDef.Id, out dimensions));
               foreach (IClasificationDimension dimension in dimensions)
               {
                  if (dimension.DefaultValue != null)
                  {
                     // A dimension without an element kind keeps its raw default value.
                     if (CIdentifier.IsNullOrEmpty((dimension).ElementKind))
                        dimensionsNdefaults.Add(dimension.Id.IntId, dimension.DefaultValue);
                     else
                     {
                        IIdentifier elementId = null;
                        // The types are compared exactly. A Guid default becomes a Guid-only
                        // identifier, and an Int32 default becomes an integer identifier with
                        // Guid.Empty. Any other type, such as a boxed Int64, produces no entry.
                        if (dimension.DefaultValue.GetType() == typeof(Guid))
                           elementId = new CIdentifier((Guid)dimension.DefaultValue);
                        else if (dimension.DefaultValue.GetType() == typeof(Int32))
                           elementId = new CIdentifier((Int32)dimension.DefaultValue, Guid.Empty);
                        IElement element = null;
                        if (elementId != null)
                           result.Check(FElements.GetElement(elementId, out element));
                        // The map stores the resolved element's identifier, not the raw default.
                        // Defaults whose element cannot be found are left out.
                        if (element != null)
                           dimensionsNdefaults.Add(dimension.Id.IntId, element.Id);
                     }
                  }
               }
               SessionData.CachedDimensionsDefaultValues.Add(clasificationDef.Id.IntId, dimensionsNdefaults);
            }
         }
         catch (Exception e)
         {
            result.Add(e);
         }
         return result;
      }

      [Obsolete("Używaj metody GetAllDimensions(IIdentifier clasificationDefId, out List<IClasificationDimension> dimensions)")]
      public static IResult GetAllDimensions(IIdentifier clasificationDefId, out List<IExtDimension> dimensions)
      {
         // Stays null when the inner call fails or returns no list.
         dimensions = null;
         List<IClasificationDimension> clasDimsRows;
         IResult result = GetAllDimensions(clasificationDefId, out clasDimsRows);
         if (result.Success && clasDimsRows != null)
         {
            dimensions = new List<IExtDimension>(); 
            foreach (IClasificationDimension clasDim in clasDimsRows)
            {
               // Null entries are skipped. Every other dimension is wrapped in a CExtDimension.
               if (clasDim != null)
                  dimensions.Add(new CExtDimension(clasDim));
            }
         }
         return result;
      }

      /// <summary>
      /// Sprawdza, czy wymiar użyty do zbudowania klasyfikacji (klasyfikacja biznesowa!) ma za zadanie pobrać dane z wymiaru globalnego
      /// i to tylko dla elementów wymiaru o podanym "isElementOf"
      /// Wymiar globalny, którego IsElementOf != empty oznacza wymiar utworzony dla potrzeb klasyfikacji biznesowych
      /// </summary>
      /// <param name="dimensionId">Identyfikator wymiaru</param>
      /// <returns>Blok wynikowy funkcji</returns>
      public static IResult IsDimInBusinessUse(IIdentifier dimensionId, out bool inUse)
      {
         // Delegates to the three-argument overload, passing CIdentifier.Empty as its second
         // identifier.
         return IsDimInBusinessUse(dimensionId, CIdentifier.Empty, out inUse);
      }
      #endregion Dimensions specifics
   }
}
