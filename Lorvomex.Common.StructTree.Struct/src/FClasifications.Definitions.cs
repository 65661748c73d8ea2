using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Lorvomex.Common.DAL;
using System;
using System.Linq;
using Lorvomex.Common.Application;
using System.Transactions;

namespace Lorvomex.Common.StructTree.Struct
{
	using RetrieveColumnValues = Func<int, int, string[], int, int, bool>;

	public static partial class FClasifications
	{
		/// <summary>
		/// Zwraca listę identyfikatorów definicji klasyfikacji o podanych guidach
		/// </summary>
		/// <param name="guids">Guidy definicji klasyfikacji, które chcemy znaleźć</param>
		/// <param name="defsIds">Zwracane identyfikatory</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		public static IResult GetClasificationsDefsIdsByGuids(ICollection<Guid> guids, out IList<IIdentifier> defsIds)
		{
			CResult ret = CResult.New("Pobranie identyfikatorów definicji klasyfikacji na podstawie guidów");

			defsIds = new List<IIdentifier>();

			try
			{
				DataSetClasifications.ClasificationsDefDataTable tbl = new DataSetClasifications.ClasificationsDefDataTable();

				// Null guids gives an empty list and a successful result with no database call.
				if (guids != null)
				{
					List<ICondition> conditions = new List<ICondition>();
					foreach (Guid guid in guids)
					{
						// Conditions are joined with Or, so a row equal to any of the guids
						// is returned.
						conditions.Add(new CCondition(SSLogic.Or, tbl.GuidColumn, SSOperationType.Equal, guid));
					}
					IDALResult res = DALFExec.ExecuteCmd(new CDALRequest(tbl, new List<IResultColumn> { new CResultColumn(tbl.IdColumn), new CResultColumn(tbl.GuidColumn) }, conditions.ToArray()));
					if (res.Success && res.DataReader != null)
					{
						try
						{
							while (res.DataReader.Read())
							{
								defsIds.Add(new CIdentifier(res.DataReader.GetInt32(0), res.DataReader.GetGuid(1)));
							}
						}
						finally
						{
							// The reader is closed even when reading fails partway; ids read
							// before the failure stay in the list.
							if (!res.DataReader.IsClosed)
								res.DataReader.Close();
						}
					}
					ret.AddAndVerify(res);
				}
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}

		/// <summary>
		/// Zwraca definicję klasyfikacji o podanym identyfikatorze
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator definicji klasyfikacji, której definicja ma być zwrócona</param>
		/// <param name="clasificationsDef">Definicja klasyfikacji</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		public static IResult GetClasificationDef(IIdentifier clasificationDefId, out IClasificationDef clasificationsDef)
		{
			clasificationsDef = null;
			// Validates no parameters; this only creates the result with the operation name.
			CResult ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.GetClasificationDef);

			// Initialization errors stop the call before any lookup.
			ret.Check(Initialize());

			if (ret.Error)
				return ret;

			try
			{
				ret.Check(_GetClasificationDef(clasificationDefId, out clasificationsDef));
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}

		/// <summary>
		/// Zwraca definicję klasyfikacji o podanym identyfikatorze
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator definicji klasyfikacji, której definicja ma być zwrócona</param>
		/// <param name="clasificationsDef">Definicja klasyfikacji</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _GetClasificationDef(IIdentifier clasificationDefId, out IIdentifiable clasificationsDef)
		{
			IClasificationDef tmpClasificationsDef;
			IResult ret = _GetClasificationDef(clasificationDefId, out tmpClasificationsDef);
			clasificationsDef = tmpClasificationsDef;
			return ret;
		}

		/// <summary>
		/// Zwraca definicję klasyfikacji o podanym identyfikatorze
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator definicji klasyfikacji, której definicja ma być zwrócona</param>
        /// <param name="clasificationsDef">Definicja klasyfikacji</param>
        /// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
        private static IResult _GetClasificationDef(IIdentifier clasificationDefId, out IClasificationDef clasificationsDef)
        {
            return _GetClasificationDef(clasificationDefId, true, out clasificationsDef);
        }

		/// <summary>
		/// Zwraca definicję klasyfikacji o podanym identyfikatorze
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator definicji klasyfikacji, której definicja ma być zwrócona</param>
		/// <param name="useCache">Informacja, czy w przypadku dostęppnych danych w cache'u, pobieretemy dane z 
		/// cache'u, czy nie. Później produkty - mogą usunąć dane z cache i wtedy zawsze dane będą pobierane z bazy</param>
		/// <param name="clasificationsDef">Definicja klasyfikacji</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _GetClasificationDef(IIdentifier clasificationDefId, bool useCache, out IClasificationDef clasificationsDef)
		{
			CResult ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.GetClasificationDef);
			clasificationsDef = null;

			// When cache is used and holds the definition, it is returned at once and the database
			// is not read.
			if (useCache)
			{
				clasificationsDef = SessionData.GetClasDefFromCache(clasificationDefId);

				if (clasificationsDef != null) return ret;
			}

			DataSetClasifications.ClasificationsDefRow row = null;
			ret.Check(_GetClasificationDef(clasificationDefId, out row));

			if (!ret.Success)
				return ret;

			// Not found is not an error here: the result stays successful, carries the warning,
			// and the definition stays null.
			if (row == null)
				return ret; // Definicja klasyfikacji nie zostala znaleziona

			// Rebuilt from the row so dimension lookup always has both the integer id and the
			// guid, whichever one the caller gave.
			clasificationDefId = new CIdentifier(row.Id, row.Guid);

			List<IClasificationDimension> dims = null;

			if (!ret.Check(_GetAllDimensions(clasificationDefId, out dims)).Success)
				return ret;

			try
			{
				clasificationsDef = new CClasificationDef(row, dims);

                if (useCache)
                {
                    // The cache gets its own instance, separate from the one returned, so the
                    // caller's changes do not reach the cache.
                    SessionData.AddClasDefToCache(new CClasificationDef(row, dims));
                }
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}

		/// <summary>
		/// Zwraca definicję klasyfikacji o podanym identyfikatorze
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator definicji klasyfikacji, której definicja ma być zwrócona</param>
		/// <param name="clasificationsDefRow">Obiekt definicji klasyfikacji</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _GetClasificationDef(IIdentifier clasificationDefId, out DataSetClasifications.ClasificationsDefRow clasificationsDefRow)
		{
			clasificationsDefRow = null;

			// Walidacja
			CResult ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.GetClasificationDef,
				new CParamValidator("clasificationDefId", clasificationDefId, !CIdentifier.IsNullOrEmpty(clasificationDefId))
			);

			if (!ret.Success)
				return ret;

			// Pobieranie definicji klasyfikacji z bazy

			try
			{
				DataSetClasifications.ClasificationsDefDataTable tbl = new DataSetClasifications.ClasificationsDefDataTable();

				// Databases upgraded to a target below version 14 do not have this column yet, so
				// it is dropped before reading to keep it out of the query.
				if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null && DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
					tbl.Columns.Remove(tbl.BIDimsMaxCountColumn);

				if (!ret.Check(
					DALFExec.ExecuteCmd(
						DALMaker.MakeReadRequest(
							tbl,
							DALMaker.MakeIdentifierCondition(clasificationDefId, tbl.IdColumn, tbl.GuidColumn))
					)
				).Success) return ret; // Nie udalo sie pobrac definicji

				// Only the first matching row is used; the condition can match by Id or Guid.
				if (tbl.Rows.Count > 0)
				{
					clasificationsDefRow = tbl[0];
				}
				else
				{
					ret.Add(new ClasificationDefNotFoundWarning(clasificationDefId));
					ret.AddInfo("Nie znaleziono definicji klasyfikacji o podanym identyfikatorze");
					return ret; // Definicja klasyfikacji nie zostala znaleziona
				}
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}

		/// <summary>
		/// Zwraca wszystkie definicje klasyfikacji w postaci datatable
		/// </summary>
		/// <param name="clasificationDefTable">Tabela zawierająca definicje</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		public static IResult GetAllClasificationDefs(out DataSetClasifications.ClasificationsDefDataTable clasificationDefTable)
		{
			clasificationDefTable = new DataSetClasifications.ClasificationsDefDataTable();
			CResult ret = new CResult(ClasificationsResources.GetAllClasificationDefs);

			// Checked right after creation so any error from constructing the result stops the
			// call.
			if (!ret.Success)
				return ret;

			ret.Check(Initialize());

			if (!ret.Success)
				return ret;

			try
			{
				// The lock is taken only while the application is in Reconfiguration state, so
				// reading does not race with reconfiguration.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null && DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
						clasificationDefTable.Columns.Remove(clasificationDefTable.BIDimsMaxCountColumn);

					ret.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(clasificationDefTable)));
				}
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}

		/// <summary>
		/// Zwraca definicje klasyfikacji knigujące się do podanego filtru
		/// </summary>
		/// <param name="clasDefs">Zwracane definicje klasyfikacji</param>
		/// <param name="maxRowsCount">Maksymalna liczba wierszy</param>
		/// <param name="xtraResultColumns">Dodatkowe kolumny</param>
		/// <param name="xtraJoins">Grupoawnie</param>
		/// <param name="xtraConditions">Dodatkowe warunki WHERE</param>
		/// <param name="xtraOrderedCols">Dodatkowe warunki ORDER BY</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _GetClasificationsDefs(out DREnumerable<CClasificationDef> clasDefs, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			clasDefs = null;

			DALDataReader drClassDef;

			IResult ret = _GetClasificationsDefReader(out drClassDef,
				maxRowsCount,
				xtraResultColumns,
				xtraJoins,
				xtraConditions,
				xtraOrderedCols);

			if (ret.Success)
			{
				// The enumerable reads from the open reader and must be consumed by the caller,
				// who then owns closing it.
				clasDefs = new DREnumerable<CClasificationDef>(drClassDef);
			}

			return ret;
		}

		/// <summary>
		/// Zwraca obiekt typu DataReader, za pomocą którego można pobrać definicje klasyfikacji.
		/// Jest używany w <see cref="GetClasificationDefsByFilter"/>
		/// </summary>
		/// <param name="clasDefReader">Zwracany obiekt DataReader</param>
		/// <param name="maxRowsCount">Maksymalna liczba wierszy, które me w zwrócić. Ta wartość jest wykorzystywana 
		/// wyłącznie na potrzeby wypełnienia właściwości <see cref="CDALRequest.RowsToRetrieve"/>, tak więc ta właściwość 
		/// musi również obowiązywać dla zapytań do serwera Microsoft SQL Server 2000, w którym używane jest polecenie
		/// ROWCOUNT oraz "raiserror" do dynamicznego zasygnalizowania liczby poprawnie pobranych wierszy.</param>
		/// <param name="xtraResultColumns">Dodatkowe kolumny do wybrania w zapytaniu</param>
		/// <param name="xtraJoins">Grupowanie</param>
		/// <param name="xtraConditions">Dodatkowe warunki w zapytaniu</param>
		/// <param name="xtraOrderedCols">Dodatkowe wartości sortowania</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _GetClasificationsDefReader(out DALDataReader clasDefReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			clasDefReader = null;

			CResult ret = new CResult("_GetClasificationsDefReader");
			DataSetClasifications allClasificationTables = new DataSetClasifications();
			List<IResultColumn> resultCols = new List<IResultColumn>(
				DALMaker.MakeSelectItems(new DataTable[] { allClasificationTables.ClasificationsDef })
			);

            //ustawia początkowo aliasy dla wszystkich kolumn, ktrykorzysta wizualnie dmeon- domyślnie są wyświetlane z uwzględnieniem nazwy tabeli (DataTable.TableName), co jest 
            //niezrozumiałe, bo w zapytaniu główny alias występuje z roli "r"
            foreach (IResultColumn resultCol in resultCols)
            {
                // Main-table columns are aliased to their bare column names, so readers access
                // them without the table prefix.
                if (resultCol.Table.TableName == allClasificationTables.ClasificationsDef.TableName)
                {
                    resultCol.Alias = resultCol.Column.ColumnName;
                }
            }

			if (xtraResultColumns != null)
			{
				foreach (IResultColumn xtraCol in xtraResultColumns)
				{
					// Extra columns with no alias get "Table_Column", e.g. "Dims_Name", so they do
					// not clash with main-table names.
					if (xtraCol.Alias == string.Empty)
					{
						xtraCol.Alias = xtraCol.Table.TableName + "_" + xtraCol.Column.ColumnName;
					}
				}
				

				IResultColumn[] xtraResultCols;

				// Extra columns, conditions, joins and sort columns are re-bound to tables of this
				// data set before the request is built.
				DALMaker.ReferResultColumns(allClasificationTables, xtraResultColumns, out xtraResultCols);
				resultCols.AddRange(xtraResultCols);
				
			}

			ICondition[] conditions = null;

			if (xtraConditions != null)
			{
				DALMaker.ReferConditionsColumns(allClasificationTables, xtraConditions, out conditions);
			}

			IJoinCriteria[] joins = null;

			if (xtraJoins != null)
			{
				DALMaker.ReferJoins(allClasificationTables, xtraJoins, out joins);
			}

			IOrderedCol[] orderCols = null;

			if (xtraOrderedCols != null)
			{
				DALMaker.ReferOrderColumns(allClasificationTables, xtraOrderedCols, out orderCols);
			}

			List<IJoinCriteria> joinCr = new List<IJoinCriteria>();

			if (joins != null)
			{
				joinCr.AddRange(joins);
			}
			

			CDALRequest request = new CDALRequest(allClasificationTables.ClasificationsDef, allClasificationTables, resultCols, joinCr.ToArray(), conditions, orderCols);

			// Zero or a negative value leaves the row limit unset, so all rows are read.
			if (maxRowsCount > 0)
			{
				request.RowsToRetrieve = maxRowsCount;
			}

			IDALResult sqlRes = DALFExec.ExecuteCmd(request);

			ret.Check(sqlRes);

			if (ret.Success)
			{
				clasDefReader = sqlRes.DataReader;
			}

			return ret;
		}


		private static IResult _VerifyBIDims(IClasificationDef clasifDef)
		{
			CResult ret = new CResult("Weryfikacja wymiarów BI w definicji klasyfikacji");
			SortedDictionary<byte, byte> dims = new SortedDictionary<byte, byte>(); //numer porządkowy wymiaru -> numer porządkowy wymiaru

			foreach (IClasificationDimension dim in clasifDef.ClasificationDimensions)
			{
				// Only dimensions with a BI order take part; one without an element kind is
				// rejected at once, before duplicates or gaps are looked at.
				if (dim.DimOrderBI != null)
				{
					if (CIdentifier.IsNullOrEmpty(dim.ElementKind))
					{
						ret.Add(new ClasificationException("Wymiar o nazwie '{0}' nie jest wymiarem słownikowym i nie może być przeznaczony dla BI", dim.Name));
						return ret;
					}
					byte order = (byte)dim.DimOrderBI;
					// The dictionary maps each order to itself and serves only as a sorted set; a
					// repeated order ends the check on the first repeat.
					if (dims.ContainsKey(order))
					{
						ret.Add(new ClasificationException("Numery porządkowe wymiarów dla BI powtarzają się"));
						return ret;
					}
					dims.Add(order, order);
				}
			}

			byte? prev = null;
			foreach (byte current in dims.Keys)
			{
				// Skip check between consecutive BI orders in ascending key order; any jump
				// greater than one fails, e.g. orders 1,2,4 fail at 4 because 2 < 4 - 1. The first
				// key is not checked, so numbering may start at any value such as 3,4,5.
				if (prev != null && prev < current - 1)
				{
					ret.Add(new ClasificationException("Brak ciągłości numerów porządkowych wymiarów dla BI"));
					return ret;
				}
				prev = current;
			}

			// Count limit is checked only after uniqueness and continuity pass, so a definition
			// with duplicates reports the duplicate error, not the count.
			if (dims.Count > clasifDef.BIDimsMaxCount)
			{
				ret.Add(new ClasificationException("Liczba wymiarów dla BI przekracza wartość BIDimsMaxCount i wynosi {0}", dims.Count));
				return ret;
			}

			return ret;
		}

		//nowa to nowa definicja, ta z edytora, a oryg to definicja z bazy
		private static IResult _VerifyBIDims(IClasificationDef nowa, IClasificationDef oryg)
		{
			CResult ret = new CResult("Weryfikacja wymiarów BI w modyfikowanej definicji klasyfikacji");
			SortedDictionary<byte, Guid> nowe = new SortedDictionary<byte, Guid>(); //numer porządkowy wymiaru -> guid wymiaru
			foreach (IClasificationDimension dim in nowa.ClasificationDimensions)
			{
				if (dim.DimOrderBI != null)
				{
					// Add throws on a repeated BI order in either definition; the exception is not
					// caught here and goes to the caller.
					nowe.Add((byte)dim.DimOrderBI, dim.Id.GuidId);
				}
			}
			SortedDictionary<byte, Guid> stare = new SortedDictionary<byte, Guid>(); //numer porządkowy wymiaru -> guid wymiaru
			foreach (IClasificationDimension dim in oryg.ClasificationDimensions)
			{
				if (dim.DimOrderBI != null)
				{
					stare.Add((byte)dim.DimOrderBI, dim.Id.GuidId);
				}
			}
			// Despite the names, "wiekszy" ends up as the dictionary with fewer or equal entries
			// and "mniejszy" as the larger one. Only orders present in both are compared, so
			// adding or removing BI dimensions at new orders passes.
			SortedDictionary<byte, Guid> wiekszy = null, mniejszy = null;
			if (nowe.Count > stare.Count)
			{
				wiekszy = stare;
				mniejszy = nowe;
			}
			else
			{
				wiekszy = nowe;
				mniejszy = stare;
			}
			// When the ClassBIDimsOrdering business context is active, reordering BI dimensions is
			// allowed and no comparison is made.
			if (!BusinessContextScope.IsActive(ClassBIDimsOrdering))
			{
				foreach (byte order in wiekszy.Keys)
				{
					if (mniejszy.ContainsKey(order)) //wymiary na poziomie tego samego numery porządkowego
					{
						// The same order number holding a different dimension guid in the new and
						// stored definition means BI order was changed.
						if (wiekszy[order] != mniejszy[order])
						{
							ret.Add(new ClasificationException("Kolejność wymiarów dla BI nie może być zmieniana"));
							return ret;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Wypełnienie wymiarów klasyfikacji, na które tylko wskazuje, identyfikatory. (Wszystkie które sa typu Guid lub String)
		/// </summary>
		private static IResult _SupplyDimensionIds(IClasificationDef clasifDef)
		{
			CResult ret = new CResult("Uzupełnienie identyfikatorów wymiarów");

			// Only references given by guid or string are resolved; integer references are assumed
			// to exist. Values are written into the reference objects in place, so the
			// definition's list needs no update.
			foreach (IIdentifier dimReference in clasifDef.DimensionsIds)
			{
				if (dimReference.Kind != IdentifierKind.Local)
				{
					IIdentifier dimIdentifier = dimReference;
					ret.Check(FDimensions._SupplyDimensionId(dimReference, out dimIdentifier));

					if (ret.Error)
					{
						return ret;
					}

					// A lookup that succeeds yet finds nothing throws rather than returning an
					// error result.
					if (Defs.CIdentifier.IsNullOrEmpty(dimIdentifier))
					{
						throw new DimensionException(dimReference, "Nie znaleziono wymiaru");
					}

					//wystarczy, że ustawi się właściwości na identyfikatorze, który jest zawarty w definicji klasyfikacji, nie trzeba pamiętać o clasifDef.DimensionsIds.Add
					dimReference.GuidId = dimIdentifier.GuidId;
					dimReference.IntId = dimIdentifier.IntId;
				}
			}

			return ret;
		}


		private static IResult _AddClasificationDef(IClasificationDef clasifDef)
		{
			CResult ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewClasification,
				new CParamValidator("clasifDef", clasifDef, null)
			);

			if (!ret.Success)
				return ret;

			ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewClasification,
				new CParamValidator("clasifDef.Id", clasifDef.Id, null)
			);

			if (!ret.Success)
				return ret;

			ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewClasification, 
				new CParamValidator("clasifDef.Id.GuidId", clasifDef.Id.GuidId, null, Guid.Empty),
				new CParamValidator("clasifDef.Name", clasifDef.Name, null, string.Empty),
				new CParamValidator("clasifDef.Description", clasifDef.Description, null, string.Empty),
				new CParamValidator("clasifDef.ClassificationDimensions", clasifDef.ClasificationDimensions, null),
				new CParamValidator("clasifDef.UserGuid", clasifDef.UserGuid, null, Guid.Empty),
				new CParamValidator("clasifDef.Application", clasifDef.Application, null, string.Empty),
				new CParamValidator("clasifDef.Owner", clasifDef.Owner, null, string.Empty)
				);

			if (!ret.Success)
				return ret;

			try
			{
				if (!ret.Check(_VerifyBIDims(clasifDef)).Success)
					return ret;

				//czy można dodać nową klasyfikację 
				ret.Add(CanAddOrRemoveClasificationDef(new CIdentifier(clasifDef.Id.GuidId), DataChangeType.Add));
				if (!ret.Success)
					return ret;

				IIdentifier curUser = null;
				ret.Check(FLoginService.GetCurrentUserId(out curUser));

				if (!ret.Success)
					return ret;

				// Dimension references are resolved before the transaction, so a missing dimension
				// stops the add before anything is written.
				if (ret.Check(_SupplyDimensionIds(clasifDef)).Error) // Uzupelnienie identyfikatorow wymiarow
					return ret;

				// With no current user the row stores a null user guid, not an empty guid.
				Guid userGuid = curUser != null ? curUser.GuidId : Guid.Empty;

				using (TransScope trans = new TransScope())
				{
					DataSetClasifications.ClasificationsDefDataTable tbl = new DataSetClasifications.ClasificationsDefDataTable();
					DataSetClasifications.ClasificationsDefRow row = tbl.NewClasificationsDefRow();

					row.Guid = clasifDef.Id.GuidId;
					row.Name = clasifDef.Name;
					row.Description = clasifDef.Description;
					if (userGuid != Guid.Empty)
					{
						row.UserGuid = userGuid;
					}
					else
					{
						row.SetUserGuidNull();
					}
					row.Application = clasifDef.Application;
					row.Owner = clasifDef.Owner;
					row.BIDimsMaxCount = clasifDef.BIDimsMaxCount;

					tbl.Rows.Add(row);

					// Column is removed after the row is filled, so the value is set on the row
					// but never sent to a database older than version 14.
					if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null && DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
						tbl.Columns.Remove(tbl.BIDimsMaxCountColumn);

					ret.Add(
						DALFExec.ExecuteCmd(
							DALMaker.MakeRequest("EVRIVIKReservedCommandSave", tbl)
							)
						);

					if (!ret.Success)
						return ret;

					// The save command fills in the database-assigned Id in the table row; the
					// definition takes it here so the dimension rows below can reference it
					// through IntId.
					clasifDef.Id = new CIdentifier(tbl[0].Id, tbl[0].Guid);

					// zapisywanie wymiarów
					DataSetClasifications.ClasificationDimsDataTable tblDims = new DataSetClasifications.ClasificationDimsDataTable();

					List<IClasificationDimension> dims = clasifDef.ClasificationDimensions;
					// Sorting changes the caller's own dimension list. The stored DimOrder is the
					// position after sorting, from 0 upward, not any order value carried by the
					// dimension.
					dims.Sort(new DimOrderComparer());

					// Starts at -1 because it is incremented before use, so the first dimension
					// gets order 0.
					int order = -1;
					foreach (IClasificationDimension dim in dims)
					{
						order++;
						DataSetClasifications.ClasificationDimsRow rowDim = tblDims.NewClasificationDimsRow();

						rowDim.ClasificationsDefId = clasifDef.Id.IntId;

						if (dim.DefaultValue != null)
						{
							String defaultValue = "", defaultValuePrefix = "";

							// A default value given as an identifier or element is stored by its
							// guid; any other object is encoded as it is. The encoded prefix is
							// not kept.
							Object o = dim.DefaultValue;
							IIdentifier id = dim.DefaultValue as IIdentifier;
							
							if (id != null)
							{
								o = id.GuidId;
							}
							else
							{
								IElement el = dim.DefaultValue as IElement;

								if (el != null)
								{
									o = el.Id.GuidId;
								}
							}
							
							ret.Check(_CoderUtil.ToStringEncode(o, out defaultValue, out defaultValuePrefix));

							if (ret.Error)
								return ret;

							rowDim.DefaultValue = defaultValue;
						}
						else
						{
							rowDim.SetDefaultValueNull();
						}

						rowDim.DimensionsId = dim.Id.IntId;
						rowDim.DimOrder = order;
						rowDim.DimActive = dim.DimActive;
						if (dim.DimOrderBI == null)
						{
							rowDim.SetDimOrderBINull();
						}
						else
						{
							rowDim.DimOrderBI = (int)dim.DimOrderBI;
						}
						rowDim.DimVisible = dim.DimVisible;

						// Each dimension row gets a new guid, so saving the same definition again
						// yields different dimension row guids.
						rowDim.Guid = Guid.NewGuid();

						tblDims.Rows.Add(rowDim);
					}

					// Databases older than version 14 also lack the BI order and visibility
					// columns in the dimensions table, so both are dropped before saving.
					if (DatabaseUpgradingScope.Upgrading && DatabaseUpgradingScope.ModulesUpgradeParams != null && DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion < new Version(14, 0))
					{
						tblDims.Columns.Remove(tblDims.DimOrderBIColumn);
						tblDims.Columns.Remove(tblDims.DimVisibleColumn);
					}

					ret.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", tblDims));

					// Transaction completes and the change event is raised only when both saves
					// succeed. Any earlier return leaves the scope without Complete, so the
					// definition row is not committed.
					if (ret.Success)
					{
						trans.Complete();
						OnClasificationDefChanged(clasifDef, DataChangeType.Add); // Wygenerowanie zdarzenia dodania definicji
					}
				}
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}


		/// <summary>
		/// Tworzy nazwę kolumny klasyfikacji w tabeli wynikowej (Result Column)
		/// </summary>
		/// <param name="prefix">Dodatkowy prefiks, np. "_WYM"</param>
		/// <param name="realColumnName">Rzeczywista nazwa kolumny - nazwa symbol wymiaru.</param>
		/// <returns>Nazwa kolumny</returns>
		private static string ResultColumnName(string prefix, string realColumnName)
		{
			// Spaces become '#', e.g. prefix "WYM" and name "Net Value" give "R_C_WYM_Net#Value".
			return EVRIVIKUtility.FormatString("R_C_{0}_{1}", prefix, realColumnName).Replace(" ", "#");
		}

		/// <summary>
		/// Tworzy kolumnę klasyfikacji dla tabeli wynikowej (Result Set)
		/// </summary>
		/// <param name="dimension">Identyfikator wymiaru</param>
		/// <param name="useIntFK">Czy zastosowany ma być typ kolumny dla ElementKind, czy jeżeli zamiast stringa ma być zastosowany int ?</param>
		/// <param name="column">Utworzona kolumna</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _CreateClasificationColumn(IIdentifier dimension, bool useIntFK, out DataColumn column, out bool canIndex, out bool isEK)
		{
			DataColumn[] columns = null;
			IResult ret = _CreateClasificationColumns(dimension, useIntFK, false, out columns, out canIndex, out isEK);
			// Only the first column is returned; the dictionary-value column is never made here
			// since saveDictValue is false.
			column = columns != null ? columns[0] : null;

			return ret;
			
		}

		private static bool _CanIndexColumnOfType(Type columntype)
		{
			bool canIndex = (SCConvert.GetDbType(columntype) != DbType.Object);
			return canIndex;
		}

		/// <summary>
		/// Tworzy kolumnę(y) klasyfikacji dla tabeli wynikowej (Result Set)
		/// </summary>
		/// <param name="dimension">Identyfikator wymiaru</param>
		/// <param name="useIntFK">Czy zastosowany ma być typ kolumny dla ElementKind, czy jeżeli zamiast stringa ma być zastosowany int ?</param>
		/// <param name="saveDictValue">Czy zapisywać wartość słownikową</param>
		/// <param name="columns">Utworzone kolumny</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		private static IResult _CreateClasificationColumns(IIdentifier dimension, bool useIntFK, bool saveDictValue, out DataColumn[] columns, out bool canIndex, out bool isEK)
		{
			isEK = false;
			columns = null;
			canIndex = true;
			CResult ret = new CResult(ClasificationsResources.createClasificationColumn);

			try
			{
				String sym = "";

				// The symbol result is recorded but checked only together with the dimension
				// lookup below.
				ret.Check(_GetDimSymbol(dimension, out sym));

				IDimension dim = null;

				ret.Check(FDimensions.GetDimension(dimension, out dim));

				if (!ret.Success)
					return ret;

				Type colType = null;

				// A dimension with no element kind keeps its own CLR type; one with an element
				// kind holds a reference, stored as int or Guid.
				if (dim.ElementKind == null || dim.ElementKind.GuidId == Guid.Empty)
				{
					colType = dim.DimCLRType;
				}
				else
				{
					isEK = true;
					colType = useIntFK ? typeof(int) : typeof(Guid);
				}

				DbType dbT = SCConvert.GetDbType(colType);

				canIndex = _CanIndexColumnOfType(colType);

				// Enum types are stored as Int32 so the column holds a plain value.
				if (dbT == DbType.Int32 && colType.BaseType != null && colType.BaseType == typeof(Enum))
				{
					colType = typeof(Int32);
				}

				/*tworzymy drugą kolumnę, która bedzie potem zawierała wartość wymiaru w postaci stringa
				 * Jest to potrzebne przy możliwości zapisania słownikowej tabeli wymiaru bez konieczności wpisania jej do portfela.
				 * */
				columns = (isEK & saveDictValue) ? new DataColumn[2] : new DataColumn[1];

				columns[0] = new DataColumn(DimColumnName(sym), colType);

				// String columns are capped at 500 characters; the dictionary-value column uses
				// the same cap.
				if (columns[0].DataType.Equals(typeof(string)))
				{
					columns[0].MaxLength = 500;
				}

				if (isEK & saveDictValue)
				{
					columns[1] = new DataColumn(GetDimColumnValueName(sym), typeof(string));
					columns[1].MaxLength = 500;
				}

			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}

		/// <summary>
		/// Usuwa definicję klasyfikacji z bazy danych
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator klasyfikacji, którą chcemy usunąć</param>
		/// <param name="forceRemovingClasifications">Wartość przełącznika określającego, czy wymuszone ma być tylko usunięcie definicji, czy też z klasyfikacjami (jeżeli JuzywanaKlasyfikacjaEx)</param>
		/// <returns>Obiekt przekazujący informacje diagnostyczne</returns>
		public static IResult RemoveClasificationDef(IIdentifier clasificationDefId, bool forceRemovingClasifications)
		{
			CResult ret = EVRIVIKParamsValidator.Validate(ClasificationsResources.RemoveClasificationDef,
				new CParamValidator("clasificationDefId", clasificationDefId, null)
			);

			if (!ret.Success)
				return ret;

			ret.Check(Initialize());

			if (!ret.Success)
				return ret;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The caller's forceRemovingClasifications value is passed through.
					ret.Check(_RemoveClasificationDef(clasificationDefId, forceRemovingClasifications)); // Usuwanie definicji klasyfikacji o podanym identyfikatorze
				}
			}
			catch (Exception exc)
			{
				ret.Add(exc);
			}

			return ret;
		}
    }
}
