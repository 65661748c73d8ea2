/*
 * Reads dictionary definitions from the database for the FDicts facade, by identifier, shortcut or
 * GUID, and returns them either as an IDict instance or as a DictionariesRow. The public methods
 * share one pattern: validate the argument, call Initialize, then run a private
 * underscore-prefixed reader inside the using scope of FApplication.AcquireStateLockIf, merging
 * its CResult into their own. Exceptions are recorded in the result rather than rethrown, and an
 * absent dictionary is reported as a DictNotFoundWarning with the out value left null. The
 * shortcut path reads the ElementKinds row for the shortcut first, then loads the dictionary by
 * that row's id and GUID through _GetDict. Further helpers map GUIDs to ids, and a count reader
 * builds a grouped query with optional text-search joins.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Xml.Schema;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Users;
using Lorvomex.Common.StructTree.Struct;
#endregion Using

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Class FDicts - jako fasada do operacji ze słownikami
	/// </summary>
	public static partial class FDicts
	{

		#region Private methods

		/// <summary>
		/// Loads one dictionary through _GetDicts, using a single identifier condition built from
		/// id against the ElementKindId and Guid columns of the Dictionaries table.
		/// </summary>
		private static IResult _GetDict(IIdentifier id, out IDict dict)
		{
			dict = null;

			var result = new CResult(FDictsResources.GettingDictionaryById);

			DREnumerable<CDict> dr = null;
			try
			{
				var dataSet = new DataSetStruct();

				result.Check(_GetDicts(out dr, new ICondition[] { DALMaker.MakeIdentifierCondition(id, dataSet.Dictionaries.ElementKindIdColumn, dataSet.Dictionaries.GuidColumn) }));

				if (result.Success)
				{
					if (dr != null)
					{
						// The reader is disposed both here and in the finally block, so it is
						// released even when an exception is thrown before this block is reached.
						using (dr)
						{
							foreach (var xdict in dr)
							{
								dict = xdict;
								// Only the first dictionary the reader yields is used; any further
								// rows are never read.
								break;
							}
						}
					}

					// The warning is added only when the query itself succeeded, so a missing
					// dictionary is distinguished from a failed read.
					if (dict == null)
					{
						result.Add(new DictNotFoundWarning(id));
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is stored in the result instead of propagating, so callers must
				// inspect the result.
				result.Add(ex);
			}
			finally
			{
				if (dr != null)
				{
					dr.Dispose();
				}
			}

			return result;
		}

		/// <summary>
		/// Tylko wewnętrzny odczyt. Zakłada poprawność dostępu do bazy oraz że FDicts jest hermetyczny, tzn. że nie dopuszcza do innych wątków. Nie używaj tutaj żadnych funckji FDicts aby uniknąc zakleszczenia
		/// </summary>
		/// <param name="shortcut"></param>
		/// <param name="dict"></param>
		/// <returns></returns>
		private static IResult _GetDictByShortcut(string shortcut, out IDict dict)
		{
			// Out value starts as null so every early path leaves it defined.
			dict = null;

			var result = new CResult(FDictsResources.GettingDictionaryByShortcut);

			var elementKindsTable = new DataSetStruct.ElementKindsDataTable();

			// Reads the ElementKinds rows whose Shortcut column equals the given shortcut.
			result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(elementKindsTable, new ICondition[] { new CCondition(elementKindsTable.ShortcutColumn, shortcut) })));

			if (result.Success)
			{
				if (elementKindsTable.Rows.Count > 0)
				{
					// If several rows share the shortcut, only the first is used.
					var row = (DataSetStruct.ElementKindsRow)elementKindsTable.Rows[0];

					// The row's ElementKindId and Guid form the identifier for a second query,
					// which loads the full dictionary through _GetDict.
					result.Add(_GetDict(new CIdentifier(row.ElementKindId, row.Guid), out dict));
				}
				else
				{
					// The warning text is formatted with the shortcut so the caller can see which
					// one was missing.
					result.Add(new DictNotFoundWarning(EVRIVIKUtility.FormatString(FDictsResources.DictionaryByShortcutNotFound, shortcut)));
				}
			}

			return result;
		}

		/// <summary>
		/// Tylko wewnętrzny odczyt. Zakłada poprawność dostępu do bazy oraz że FDicts jest hermetyczny, tzn. że nie dopuszcza do innych wątków. Nie używaj tutaj żadnych funckji FDicts aby uniknąc zakleszczenia
		/// </summary>
		/// <param name="shortcut"></param>
		/// <param name="dictRow"></param>
		/// <returns></returns>
		private static IResult _GetDictByShortcut(string shortcut, out DataSetStruct.DictionariesRow dictRow)
		{
			dictRow = null;

			IDict dict = null;
			// Wraps the inner result so its errors and warnings travel back with this one.
			CResult result = new CResult(_GetDictByShortcut(shortcut, out dict));

			// A row is built only when a dictionary was actually found; otherwise dictRow stays
			// null.
			if (result.Success && dict != null)
			{
				var dictTable = new DataSetStruct.DictionariesDataTable();
				// NewDictionariesRow creates a detached row that is never added to the table; it
				// only serves as a container filled by InstanceToRow.
				dictRow = dictTable.NewDictionariesRow();

				InstanceToRow(dict, dictRow);
			}

			return result;
		}

		#endregion Private methods

		#region Public methods


		#region GetDict

		/// <summary>
		/// Pobranie słownika o zadanym Id
		/// </summary>
		/// <param name="id">Id żądanego słownika</param>
		/// <param name="dict">Słownik o zadanym Id. null jeśli słownik nieznaleziony</param>
		/// <returns>Informacja o rezultacie powodzenia operacji</returns>
		public static IResult GetDict(IIdentifier id, out IDict dict)
		{
			dict = null;

			// The validator is given null and CIdentifier.Empty as the values id is checked
			// against; a failing check returns before Initialize runs.
			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryById, new CParamValidator("id", id, null, CIdentifier.Empty));

			if (!result.Success) return result;

			// Initialize must succeed before any database access; a failure is returned
			// immediately.
			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				// The scope object is disposed even when the read throws, because the using block
				// ends before the catch runs.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetDict(id, out dict));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie słownika o zadanym Id
		/// </summary>
		/// <param name="id">Id żądanego słownika</param>
		/// <param name="dictRow">Słownik o zadanym Id. null jeśli słownik nieznaleziony</param>
		/// <returns>Informacja o rezultacie powodzenia operacji</returns>
		public static IResult GetDict(IIdentifier id, out DataSetStruct.DictionariesRow dictRow)
		{
			dictRow = null;

			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryById, new CParamValidator("id", id, null, CIdentifier.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetDict(id, out dictRow));
				}
			}
			catch (Exception e)
			{
				// Reset on exception so the caller never gets a partly filled row.
				dictRow = null;
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie identyfikatora słownika o zadanym Id
		/// </summary>
		/// <param name="shortcut">Skrót żądanego słownika</param>
		/// <param name="dictId">Identyfikator słownika o zadanym skrócie. null jeśli nie znaleziono słownika o podanym skrócie</param>
		/// <returns>Informacja o rezultacie powodzenia operacji</returns>
		public static IResult GetDictIdByShortcut(string shortcut, out IIdentifier dictId)
		{
			dictId = null;

			// Same validation pattern with null and string.Empty as the values shortcut is checked
			// against.
			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryByShortcut, new CParamValidator("shortcut", shortcut, null, string.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IDict dictionary = null;

					result.Append(_GetDictByShortcut(shortcut, out dictionary));

					// Without this check a missing dictionary would leave dictionary null, and
					// reading its Id would throw.
					if (result.Success && !result.HasWarnings(true, typeof(DictNotFoundWarning)))
					{
						dictId = dictionary.Id;
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie słownika o zadanym skrócie
		/// </summary>
		/// <param name="shortcut">Skrót żądanego słownika</param>
		/// <param name="dict">Słownik o zadanym skrócie. null jeśli nie znaleziono słownika o podanym skrócie</param>
		/// <returns>Informacja o rezultacie powodzenia operacji</returns>
		public static IResult GetDictByShortcut(string shortcut, out IDict dict)
		{
			dict = null;

			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryByShortcut, new CParamValidator("shortcut", shortcut, null, string.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetDictByShortcut(shortcut, out dict));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Returns the dictionary for a shortcut as a detached DictionariesRow filled from the
		/// IDict instance; dictRow is null when nothing is found or an exception occurs.
		/// </summary>
		public static IResult GetDictByShortcut(string shortcut, out DataSetStruct.DictionariesRow dictRow)
		{
			dictRow = null;

			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryByShortcut, new CParamValidator("shortcut", shortcut, null, string.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetDictByShortcut(shortcut, out dictRow));
				}
			}
			catch (Exception e)
			{
				dictRow = null;
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie słownika o zadanym Id
		/// </summary>
		/// <param name="dictGuid"></param>
		/// <param name="dict">Słownik o zadanym Id. null jeśli słownik nieznaleziony</param>
		/// <returns>Informacja o rezultacie powodzenia operacji</returns>
		public static IResult GetDictByGuid(Guid dictGuid, out IDict dict)
		{
			dict = null;

			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryById, new CParamValidator("dictGuid", dictGuid, null, Guid.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The identifier is built from the GUID alone.
					result.Append(_GetDict(new CIdentifier(dictGuid), out dict));
				}

				// When nothing is found, the result holds both the warning from _GetDict and this
				// one, which names the GUID; it is also added when the read failed and dict stayed
				// null.
				if (dict == null)
				{
					result.Add(new DictNotFoundWarning(EVRIVIKUtility.FormatString(FDictsResources.DictionaryByGuidNotFound, dictGuid)));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie słownika o zadanym GUID
		/// </summary>
		/// <param name="dictGuid">Id żądanego słownika</param>
		/// <param name="dict">Słownik o zadanym Guid. null jeśli słownik nieznaleziony</param>
		/// <returns>Informacja o rezultacie powodzenia operacji</returns>
		public static IResult GetDictByGuid(Guid dictGuid, out DataSetStruct.DictionariesRow dict)
		{
			dict = null;

			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GettingDictionaryById, new CParamValidator("dictGuid", dictGuid, null, Guid.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetDict(new CIdentifier(dictGuid), out dict));
				}
			}
			catch (Exception e)
			{
				// Reset on exception so the caller never gets a partly filled row.
				dict = null;
				result.Add(e);
			}
			return result;
		}


		/// <summary>
		/// Maps a dictionary GUID to its integer ElementKindId by reading ElementKinds directly,
		/// without loading the dictionary.
		/// </summary>
		public static IResult GetDictionaryIdFromGuid(Guid guid, out int id)
		{
			// -1 marks that no id was found; it stays there on validation failure, read failure, a
			// missing row or an exception.
			id = -1;

			CResult result = EVRIVIKParamsValidator.Validate(FDictsResources.GetDictionaryIdFromGuid, new CParamValidator("guid", guid, null, Guid.Empty));

			if (!result.Success) return result;

			result.Check(Initialize());

			if (!result.Success) return result;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					var elementKindsTable = new DataSetStruct.ElementKindsDataTable();

					result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(elementKindsTable, new ICondition[] { new CCondition(elementKindsTable.GuidColumn, guid) })));

					// Returning from inside the using block still disposes the scope object.
					if (!result.Success) return result;

					if (elementKindsTable.Rows.Count > 0)
					{
						// The first matching row supplies the id.
						id = elementKindsTable[0].ElementKindId;
					}
					else
					{
						result.Add(new DictNotFoundWarning(EVRIVIKUtility.FormatString(FDictsResources.DictionaryByGuidNotFound, guid)));
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}

		/// <summary>
		/// Metoda pobierająca zbiór identyfikatorów słowników
		/// </summary>
		/// <param name="guids">Zbiór GUIDów, na podstawie, którego odbywa się pobranie identyfikatorów</param>
		/// <param name="ids">Pobrany identyfikator</param>
		/// <returns>Rezultat wykonania</returns>
		public static IResult GetDictionariesIdsByGuids(ICollection<Guid> guids, out IList<IIdentifier> ids)
		{
			// The message passed to CResult.New is in Polish and reads "fetching dictionary
			// identifiers based on their GUIDs".
			CResult result = CResult.New("Pobranie identyfikatorów słowników na podstawie ich GUIDów");
			// The list is created before anything else, so callers always get a non-null list; for
			// null or empty guids it stays empty and no query runs.
			ids = new List<IIdentifier>();

			try
			{
				if ((guids != null) && (guids.Count > 0))
				{
					result.AddAndVerify(Initialize());

					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						var elementKindsTable = new DataSetStruct.DictionariesDataTable();
						var conditions = new List<ICondition>();
						foreach (var guid in guids)
						{
							// Each GUID becomes an equality condition joined by Or; for example,
							// three GUIDs give three conditions matching any of them.
							conditions.Add(new CCondition(SSLogic.Or, elementKindsTable.GuidColumn, SSOperationType.Equal, guid));
						}

						// Only two columns are requested, and the loop below reads them by
						// ordinal, so ElementKindId must stay at 0 and Guid at 1.
						var resultColumns = new List<IResultColumn>()
						{
							new CResultColumn(elementKindsTable.ElementKindIdColumn), 
							new CResultColumn(elementKindsTable.GuidColumn)
						};

						var dalResult = DALFExec.ExecuteCmd(new CDALRequest(elementKindsTable, resultColumns, conditions, null));

						if (dalResult.Success && dalResult.DataReader != null)
						{
							try
							{

								while (dalResult.DataReader.Read())
								{
									ids.Add(new CIdentifier(dalResult.DataReader.GetInt32(0), dalResult.DataReader.GetGuid(1)));
								}
							}
							finally
							{
								// The reader is closed even if reading a row throws.
								if (!dalResult.DataReader.IsClosed)
								{
									dalResult.DataReader.Close();
								}
							}
						}
						// The DAL result is merged only after reading, so its errors reach the
						// caller either way.
						result.Add(dalResult);
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}

		/// <summary>
		/// Pobiera opis (jako element struktury) słownika na podstawie struktury będącej jego znacznikiem
		/// </summary>
		/// <param name="dictId"></param>
		/// <param name="element"></param>
		/// <returns></returns>
		internal static IResult GetDictsElement(IIdentifier dictId, out CElement element)
		{
			element = null;

			var result = EVRIVIKParamsValidator.Validate("FDicts.GetDictsElement", new CParamValidator("dictId", dictId, null, CIdentifier.Empty));

			if (!result.Success) return result;

			// The main dictionary has no describing element, so this returns success with element
			// null.
			if ((dictId.GuidId.Equals(GUID_MAIN_DICT))) return result;

			result.Add(Initialize());

			if (!result.Success) return result;

			try
			{

				// The describing element is looked up by the dictionary's GUID alone, so both
				// share that GUID.
				var p_dictElementId = new CIdentifier(dictId.GuidId);

				IElement dictElement;

				result.Add(FElements.GetElement(p_dictElementId, out dictElement));

				if (!result.Success) return result;

				// The element is wrapped in a CElement only when one was found; otherwise element
				// stays null.
				if (dictElement != null) element = new CElement(dictElement);
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}
		#endregion GetDict

		#region GetDicts (private)

		#region GetDicts - First method

		/// <summary>
		/// Forwards to the wider _GetDictsReader overload with null as the first argument and an
		/// empty FilterItems; note that ordered columns come before conditions there, and the row
		/// limit comes last.
		/// </summary>
		private static IResult _GetDictsReader(out DALDataReader dictsReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			return _GetDictsReader(null, out dictsReader, xtraResultColumns, xtraJoins, xtraOrderedCols, xtraConditions, new FilterItems(), maxRowsCount);
		}
		#endregion GetDicts - First method

		#region Get Dicts Count
		/// <summary>
		/// Builds and runs a query that counts dictionaries, by the count aggregate on
		/// Dictionaries.Guid, under the given joins, conditions and search filters, and hands the
		/// open reader back to the caller.
		/// </summary>
		private static IResult _GetDictsCountReader(out DALDataReader dr,
															IEnumerable<IJoinCriteria> extJoins,
															IEnumerable<ICondition> extConditions,
															FilterItems searchFilterItems)
		{
			CResult result = new CResult("_GetDictsReader");

			dr = null;

			try
			{
				var dataSet = new DataSetStruct();

				DataSetStruct.DictionariesDataTable dictionariesTable = new DataSetStruct.DictionariesDataTable();
				List<IResultColumn> resultColumns = new List<IResultColumn>();

				// Dictionaries columns are aliased as table name plus column name, for example
				// column C of table T becomes TC; ElementKinds columns keep plain names and skip
				// any whose name contains XSD; Elements columns are prefixed like Dictionaries
				// columns.
				foreach (DataColumn dicCol in dataSet.Dictionaries.Columns)
				{
					resultColumns.Add(new CResultColumn(dicCol, string.Concat(dataSet.Dictionaries.TableName, dicCol.ColumnName)));
				}
				foreach (DataColumn elemKindCol in dataSet.ElementKinds.Columns)
				{
					if (!elemKindCol.ColumnName.Contains("XSD"))
						resultColumns.Add(new CResultColumn(elemKindCol, elemKindCol.ColumnName));

				}
				foreach (DataColumn elemCol in dataSet.Elements.Columns)
				{
					resultColumns.Add(new CResultColumn(elemCol, string.Concat(dataSet.Elements.TableName, elemCol.ColumnName)));
				}

				List<IJoinCriteria> joins = _GetDictsJoins(dataSet);

				List<ICondition> conditions = new List<ICondition>();
				List<IOrderedCol> orderedCols = new List<IOrderedCol>();

				// A copy is taken so text-search columns can be added without changing the main
				// result column list.
				ICollection<IResultColumn> textSearchResultColumns = new List<IResultColumn>(resultColumns);

				// searchFilterItems is dereferenced here, so it must not be null.
				var textSearchItem = searchFilterItems.GetTextSearchItem();

				if (textSearchItem != null && textSearchItem.TextToSearch.Length > 0)
				{
					// A left outer join keeps dictionaries that have no extra attribute rows.
					var elementsExAttributesJoin = new CJoinCriteria(dataSet.Elements.ElementIdColumn, dataSet.ElementExAttributes.ElementIdColumn
						, SSJoinType.LeftOuter);

                    joins.Add(elementsExAttributesJoin);

					foreach (var tsField in textSearchItem.FieldsToSearch)
					{
						string resultColumnNameForTextSearchField;
						bool useLike;
						// Maps each search field to a result column name; only fields whose name
						// matches a prefixed ElementExAttributes column add that column to the
						// searchable set.
						GetColumnNameForTextSearchField(tsField, out resultColumnNameForTextSearchField, out useLike);

						foreach (DataColumn elemExAttCol in dataSet.ElementExAttributes.Columns)
						{
							var elementExAttributeColumnName = string.Concat(dataSet.ElementExAttributes.TableName, elemExAttCol.ColumnName);
							if (resultColumnNameForTextSearchField == elementExAttributeColumnName)
								textSearchResultColumns.Add(new CResultColumn(elemExAttCol, elementExAttributeColumnName));
						}
					}
				}

				// Merges the caller's joins and conditions into the lists built above before the
				// text-search and filter conditions are appended.
				DALMaker.MergeRequestParameters(dataSet, null, extJoins, extConditions, null, null, null, resultColumns, joins, conditions, orderedCols, null, null);
				DALMaker.AppendTextSearchParameters(searchFilterItems, GetColumnNameForTextSearchField, textSearchResultColumns, conditions);
				DALMaker.AppendFilterItems(searchFilterItems, textSearchResultColumns, conditions);

				// Only Dictionaries.Guid is requested, under a count aggregate, so the reader
				// yields the count rather than dictionary rows.
				var dalResult = DALFExec.ExecuteCmd(new CDALRequest(dictionariesTable, dataSet,
					CDALRequest.GetResCols(dataSet.Dictionaries.GuidColumn),
					joins, conditions, orderedCols, new IAggregate[] { new CAggregate(dataSet.Dictionaries.GuidColumn, AggregateType.count) }));

				result.Check(dalResult);

				if (result.Success)
				{
					// The reader is handed out only on success; the caller owns it and must close
					// it.
					dr = dalResult.DataReader;
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}
		#endregion Get Dicts Count

		#endregion GetDicts (private)

		#endregion Public methods

		#region Checking dictionary values
		#endregion Checking dictionary values

	}
}
