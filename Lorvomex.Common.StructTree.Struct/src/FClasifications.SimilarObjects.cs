/*
 * Caches classification definitions and classification rows for a session, and finds definitions
 * or classifications that match criterion conditions. Each search calls Initialize first, takes
 * the application state lock, and translates every condition into a DAL condition; the translation
 * fills one shared tables object, which collects the join criteria. The search then runs a single
 * DAL request, either on one table or over those joins, and reads Id and Guid pairs into
 * identifiers, or loads whole classifications. The condition field lists name the field paths that
 * the translation accepts. CSessionData keeps the cache dictionaries and handler lists, and every
 * cache method takes the same lock.
 */
#pragma warning disable IDE0063 // Use simple 'using' statement
#pragma warning disable IDE0090 // Use 'new(...)'
#pragma warning disable IDE0028 // Simplify collection initialization
#pragma warning disable IDE0018 // Inline variable declaration
#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0270 // Use coalesce expression

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using FA = Lorvomex.Common.Application.FApplication;
using FU = Lorvomex.Common.Users.FUsers;
using FCrit = Lorvomex.Common.Criteria.FCriteria;
using CritCondition=Lorvomex.Common.Criteria.CriterionCondition;
using CritConditionField = Lorvomex.Common.Criteria.CriterionConditionField;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Klasa do obsługi klasyfikacji
	/// </summary>
	public static partial class FClasifications
	{
		#region Stałe
		/// <summary>
		/// Holds the mutable state of a session: the definition caches keyed both by Guid and by
		/// int id, classification rows keyed by Guid, the dimension symbols, the initialization
		/// flags and the event handler lists.
		/// </summary>
		private class CSessionData
		{
			public DataSet ClasificationTablesDataSet = null;
			public bool Initializing = false;
			public bool ClasificationsDSinitializing = false;
			public IIdentifier DefineClasificationsOperationId = null;
			public void AddClasDefToCache(IClasificationDef forCache)
			{
				// The lock is taken on the runtime type, so every CSessionData instance waits on
				// the same monitor and cache edits from any session run one at a time.
				lock (GetType())
				{
					// Adding works as an upsert: a definition that is already cached under the
					// same Guid is replaced rather than added twice.
					if (guidClasDefsDict.ContainsKey(forCache.Id.GuidId))
						guidClasDefsDict[forCache.Id.GuidId] = forCache;
					else
						guidClasDefsDict.Add(forCache.Id.GuidId, forCache);
					// A definition without a positive int id is reachable only through its Guid,
					// so GetClasDefFromCache can find it only by GuidId.
					if (forCache.Id.IntId > 0)
					{
						if (intClasDefsDict.ContainsKey(forCache.Id.IntId))
							intClasDefsDict[forCache.Id.IntId] = forCache;
						else
							intClasDefsDict.Add(forCache.Id.IntId, forCache);
					}
				}
			}
			/// <summary>
			/// Removes under both keys without checking IntId, so an identifier whose IntId is zero
			/// or negative still tries the int dictionary.
			/// </summary>
			public void RemoveClasDefFromCache(IIdentifier Id)
			{
				lock (GetType())
				{
					if (guidClasDefsDict.ContainsKey(Id.GuidId))
						guidClasDefsDict.Remove(Id.GuidId);
					if (intClasDefsDict.ContainsKey(Id.IntId))
						intClasDefsDict.Remove(Id.IntId);
				}
			}
			/// <summary>
			/// Returns a new CClasificationDef built from the cached entry instead of the cached
			/// object itself, or null when neither key matches.
			/// </summary>
			public IClasificationDef GetClasDefFromCache(IIdentifier clasificationDefId)
			{
				lock (GetType())
				{
					// The int id is tried first: an identifier with IntId 5 and an unknown Guid
					// still hits the int dictionary, and the Guid is checked only if that misses.
					if (intClasDefsDict.ContainsKey(clasificationDefId.IntId))
						return new CClasificationDef(intClasDefsDict[clasificationDefId.IntId]);
					else if (guidClasDefsDict.ContainsKey(clasificationDefId.GuidId))
						return new CClasificationDef(guidClasDefsDict[clasificationDefId.GuidId]);
				}
				return null;
			}
			/// <summary>
			/// Adding a classification row is an upsert keyed by row.Guid, so a later row with the
			/// same Guid replaces the earlier one.
			/// </summary>
			public void AddClasToCache(DataSetClasifications.ClasificationsRow row)
			{
				lock (GetType())
				{
					if (_ClasificationsCache.ContainsKey(row.Guid))
						_ClasificationsCache[row.Guid] = row;
					else
						_ClasificationsCache.Add(row.Guid, row);
				}

			}
			public void RemoveClasFromCache(DataSetClasifications.ClasificationsRow row)
			{
				lock (GetType())
				{
					if (_ClasificationsCache.ContainsKey(row.Guid))
						_ClasificationsCache.Remove(row.Guid);
				}
			}
			public DataSetClasifications.ClasificationsRow GetClasFromCache(Guid guid)
			{
				lock (GetType())
				{
					if (_ClasificationsCache.ContainsKey(guid))
						return _ClasificationsCache[guid];
				}
				return null;
			}
			/// <summary>
			/// Empties every cache dictionary, but leaves the handler lists, the initialization
			/// flags and the refresher as they are.
			/// </summary>
			public void ClearCache()
			{
				lock (GetType())
				{
					DimsSymbols.Clear();
					CachedDimensionsDefaultValues.Clear();
					_ClasificationsCache.Clear();
					guidClasDefsDict.Clear();
					intClasDefsDict.Clear();
				}
			}
			/// <summary>
			/// Usuwanie cache'u klasyfikacji
			/// </summary>
			public void ClearClasificationsCacheOnly()
			{
				lock (GetType())
					this._ClasificationsCache.Clear();
			}
			/// <summary>
			/// Drops the dimension symbol and every cached definition that uses the dimension,
			/// together with that definition's cached default values.
			/// </summary>
			public void ClearCacheOnDimensionChanged(IIdentifier dimensionId, DataChangeType changeType)
			{
				// A null or empty identifier matches nothing, so the method returns without taking
				// the lock.
				if (dimensionId == null || CIdentifier.IsNullOrEmpty(dimensionId))
					return;
				lock (GetType())
				{
					if (DimsSymbols.ContainsKey(dimensionId.IntId))
						DimsSymbols.Remove(dimensionId.IntId);
					// Matching ids are collected first and removed in a second loop, because
					// removing entries from guidClasDefsDict while enumerating its Values would
					// throw.
					List<IIdentifier> cacheToClear = new List<IIdentifier>();
					// A definition matches on the Guid only when the dimension Guid is non-empty,
					// and on the int id only when it is positive; a dimension {IntId 7, Guid
					// empty} matches only definitions that list a dimension with IntId 7.
					foreach (IClasificationDef clasDef in guidClasDefsDict.Values)
						if ((dimensionId.GuidId != Guid.Empty
							&& clasDef.ClasificationDimensions.Exists(elem => elem.Id.GuidId == dimensionId.GuidId))
							|| (dimensionId.IntId > 0
							&& clasDef.ClasificationDimensions.Exists(elem => elem.Id.IntId == dimensionId.IntId)))
							cacheToClear.Add(clasDef.Id);
					foreach (IIdentifier id in cacheToClear)
					{
						guidClasDefsDict.Remove(id.GuidId);
						intClasDefsDict.Remove(id.IntId);
						// CachedDimensionsDefaultValues is keyed by the definition's int id, so it
						// is cleared together with the definition entries.
						CachedDimensionsDefaultValues.Remove(id.IntId);
					}
				}
			}
			public List<EventHandler<ModifiedClasificationDefEventArgs>> ModifiedClasificationDefHandlers =
				new List<EventHandler<ModifiedClasificationDefEventArgs>>();
			public List<EventHandler<ChangedClasificationDefEventArgs>> ChangedClasificationDefHandleres =
				new List<EventHandler<ChangedClasificationDefEventArgs>>();
			public List<EventHandler<ChangedClasificationEventArgs>> ChangedClasificationHandleres =
				new List<EventHandler<ChangedClasificationEventArgs>>();

			public Dictionary<int, string> DimsSymbols = new Dictionary<int, string>();
			/// <summary>
			/// Outer key is a definition's int id; the inner dictionary maps int keys to cached
			/// default values.
			/// </summary>
			public Dictionary<int, Dictionary<int, object>> CachedDimensionsDefaultValues
				= new Dictionary<int, Dictionary<int, object>>();

			/// <summary>
			/// Classification rows keyed by their Guid; only the Add, Remove, Get and Clear methods
			/// above touch it, each under the type lock.
			/// </summary>
			private Dictionary<Guid, DataSetClasifications.ClasificationsRow> _ClasificationsCache =
				new Dictionary<Guid, DataSetClasifications.ClasificationsRow>();
			public Dictionary<int, IClasificationDef> intClasDefsDict =
				new Dictionary<int, IClasificationDef>();
			public Dictionary<Guid, IClasificationDef> guidClasDefsDict =
				new Dictionary<Guid, IClasificationDef>();
			public BoolLock ClasificationsDSinitialized = new BoolLock(false);
			public BoolLock Initialized = new BoolLock(false);
			public List<ClasificationDefAddOrRemoveEventHandler> ClasificationDefAddOrRemoveHandlers =
				new List<ClasificationDefAddOrRemoveEventHandler>();
			public List<ClasificationDefChangeEventHandler> ClasificationDefChangeHandlers =
				new List<ClasificationDefChangeEventHandler>();
			public List<ClasificationChangeEventHandler> ClasificationChangeHandlers =
				new List<ClasificationChangeEventHandler>();
			public Dictionary<IIdentifier, GetElementsHandler> GetElementsHandlers =
				new Dictionary<IIdentifier, GetElementsHandler>();
			public Dictionary<IIdentifier, List<EventHandler<RecordsClasifiedEventArgs>>> RecordsClasifiedHandlers =
				new Dictionary<IIdentifier, List<EventHandler<RecordsClasifiedEventArgs>>>();
			public ClasificationsDictValuesRefresher ClasificationsDictValuesRefresher =
				new ClasificationsDictValuesRefresher();
		}
		#endregion Stałe

		#region ClasificationDef
		#region Odczyty
		#region DataTable
		#region Nazwy pól i metody konwersji
		/// <summary>
		/// Metoda pobiera identyfikatory definicji klasyfikacji spełniających warunki.
		/// </summary>
		/// <returns>Wynik operacji</returns>
		public static IResult GetCDSimilarObjectsId(IEnumerable<CritCondition> conditions,
			out IList<IIdentifier> similarObjects)
		{
			// similarObjects stays null on every early return; it is set to a list only once the
			// query has succeeded.
			similarObjects = null;
			CResult result = CResult.New("GetSimilarObjectsId");
			if (!result.Check(FClasifications.Initialize()))
				return result;
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					ClasificationsDefDataTable tables = new ClasificationsDefDataTable();
					List<ICondition> conditionsList = new List<ICondition>();
					// Each condition is translated against the same tables object, so joins
					// registered by earlier conditions build up for the single request below; the
					// first failing translation stops the method.
					foreach (CritCondition condition in conditions)
					{
						CCondition dalCondition = null;
						if (!result.Check(TranslateCDCondition(condition, out dalCondition, tables, true)))
							return result;
						conditionsList.Add(dalCondition);
					}
					// When no definition table was set up, the method returns the result as it
					// stands and similarObjects stays null.
					if (tables.ClasificationsDef == null)
						return result;
					List<IJoinCriteria> joinCriteriaList = tables.GetJoins();
					CDALRequest req = null;
					// With no joins the request reads the definition table directly; otherwise the
					// table argument is null and the join list provides the tables.
					if (joinCriteriaList.Count == 0)
						req = new CDALRequest(tables.ClasificationsDef,
							CDALRequest.GetResCols(tables.ClasificationsDef.IdColumn,
							tables.ClasificationsDef.GuidColumn),
							conditionsList);
					else
						req = new CDALRequest(null, null,
							CDALRequest.GetResCols(tables.ClasificationsDef.IdColumn,
							tables.ClasificationsDef.GuidColumn),
							joinCriteriaList,
							conditionsList);
					IDALResult reqResult = DALFExec.ExecuteCmd(req);
					// A failed DAL call is merged into the result, and the method returns before
					// any reader is opened.
					if (!result.Check(reqResult))
						return result;
					similarObjects = new List<IIdentifier>();
					DALDataReader reader = reqResult.DataReader;
					try
					{
						// Each row becomes an identifier built from the int "Id" column and the
						// Guid column; both must be present in the result columns requested above.
						while (reader.Read())
						{
							CIdentifier clasDefId = new CIdentifier(
								reader.GetInt32(reader.GetOrdinal("Id")),
								reader.GetGuid(reader.GetOrdinal(ClasGuidColumnName)));
							similarObjects.Add(clasDefId);
						}
					}
					finally
					{
						// The reader is closed in finally, so it is released even when building an
						// identifier throws.
						reader.Close();
					}
				}
			}
			catch (Exception readException)
			{
				// An exception thrown while reading is recorded in the result; similarObjects then
				// holds the identifiers read so far.
				result.Add(readException);
			}
			return result;
		}
		/// <summary>
		/// Metoda pobiera opisy pól warunków kryteriów do wyszukiwania definicji klasyfikacji.
		/// </summary>
		/// <returns>wynik pobrania danych</returns>
		public static IResult GetCDCriterionConditionFields(out ICollection<CritConditionField> fields)
		{
			CResult result = CResult.New("GetCriterionConditionFields");
			fields = null;
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The field paths listed here are the names that condition translation
					// expects; "Id.GuidId" is rewritten to the Guid column before lookup.
					fields = new CritConditionField[]
						{
							new CritConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
							new CritConditionField("Name", typeof(string), "Nazwa"),
							new CritConditionField("Application", typeof(string), "Aplikacja"),
							new CritConditionField("Owner", typeof(string), "Właściciel")
						};
				}
			}
			catch (Exception readException)
			{
				result.Add(readException);
			}
			return result;
		}
		/// <summary>
		/// Builds a fresh DataSetClasifications and returns its definition table; joinCrit is
		/// always null.
		/// </summary>
		private static IResult GetCDTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
		{
			CResult result = CResult.New("GetTableAndJoinCriteria");
			dt = null;
			joinCrit = null;
			try
			{
				DataSetClasifications ds = new DataSetClasifications();
				dt = ds.ClasificationsDef;
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}
		/// <summary>
		/// Metoda udostępniająca listę pól konfliktowych definicji klasyfikacji.
		/// </summary>
		/// <param name="columns">Lista pól kolumn o nazwach pól w klasie i opisie kolumn w bazie danych</param>
		/// <returns>Wynik operacji</returns>
		private static IResult GetCDConflictColumns(out Dictionary<string, string> columns)
		{
			CResult result = CResult.New("GetConflictColumns");
			// The dictionary is created before the try block, so the caller always gets a non-null
			// dictionary, even when adding entries fails.
			columns = new Dictionary<string, string>();
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// Keys are property names of the definition, and values are the labels shown
					// for each column.
					columns.Add("Name", "Nazwa");
					columns.Add("Description", "Opis");
					columns.Add("Application", "Aplikacja");
					columns.Add("Owner", "Właściciel");
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}
		#endregion Nazwy pól i metody konwersji
		#endregion DataTable
		#region Objekty
		#region Konwersja
		/// <summary>
		/// Metoda zmieniająca warunek opisany w interfejsie "critCondition" na zwykły warunek DAL.
		/// </summary>
		/// <param name="critCondition">Warunek opisany w interfejsie</param>
		/// <param name="dalCondition">Zwykły warunek dla kwerendy DAL</param>
		/// <param name="tables">Tabele na podstawie których tworzony jest warunek DAL oraz łączenia</param>
		/// <returns>Wynik operacji</returns>
		public static IResult TranslateClasCondition(CritCondition critCondition,
					out CCondition dalCondition, ClasificationsDataTable tables, bool withNested)
		{
			dalCondition = null;
			// Both critCondition and tables must be non-null; a failed validation is returned
			// before any field name is parsed.
			CResult result = EVRIVIKParamsValidator.Validate("FClasifications.TranslateClasCondition",
				new CParamValidator("critCondition", critCondition),
				new CParamValidator("tables", tables));
			if (!result.Success)
				return result;
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// A null field name is treated as empty, which routes the condition to the
					// nested-group case below.
					string fieldName = String.Empty;
					if (critCondition.FieldName != null)
						fieldName = critCondition.FieldName;
					// Both Guid aliases are rewritten before splitting:
					// "ClasificationDef.Id.GuidId" becomes the two-part path
					// "ClasificationDef.Guid", and "Id.GuidId" becomes the single Guid column
					// name.
					if (fieldName == "ClasificationDef.Id.GuidId")
						fieldName = "ClasificationDef.Guid";
					if (fieldName == "Id.GuidId")
						fieldName = ClasGuidColumnName;
					// Splitting into at most two parts keeps any further dots in the second part;
					// "ClasificationDef.Guid" gives ["ClasificationDef", "Guid"], "Name" gives
					// ["Name"], and an empty name gives no parts.
					string[] singles = fieldName.Split(new string[] { "." }, 2,
						StringSplitOptions.RemoveEmptyEntries);
					switch (singles.Length)
					{
						// A condition without a field is a logical group: with withNested set and
						// at least one child, each child is translated recursively and added under
						// a group that uses the parent's Logic. Otherwise dalCondition stays null
						// and an error is reported.
						case 0:
							if (withNested && critCondition.Conditions != null
								&& critCondition.Conditions.Count > 0)
							{
								dalCondition = new CCondition(critCondition.Logic);
								foreach (var condition in critCondition.Conditions)
								{
									CCondition nestCondition = null;
									if (!result.Check(TranslateClasCondition(condition, out nestCondition, tables, true)))
										return result;
									dalCondition.Conditions.Add(nestCondition);
								}
							}
							break;
						case 1:
							{
								string columnName = singles[0];
								// A single name must be a column of the classifications table; an
								// unknown name leaves dalCondition null, which becomes a DAL error
								// below.
								if (tables.Clasifications.Columns.Contains(columnName))
								{
									DataColumn masterColumn = tables.Clasifications.Columns[columnName];
									dalCondition = new CCondition(
										critCondition.Logic,
										masterColumn,
										critCondition.DALOperator,
										critCondition.DALValue);
								}
							}
							break;
						case 2:
							{
								// The condition is copied with only the part after the prefix as
								// its field name, so the caller's condition is not changed.
								CritCondition newCondition = new CritCondition(critCondition);
								newCondition.FieldName = singles[1];
								string masterCol = singles[0];
								switch (masterCol)
								{
									// Only the "ClasificationDef" prefix is handled; any other
									// prefix leaves dalCondition null and ends in an error.
									case "ClasificationDef":
										{
											// The definition table is created on first use and
											// kept on the shared tables object, so later
											// conditions reuse it.
											if (tables.ClasificationDefs == null)
												tables.ClasificationDefs = new ClasificationsDefDataTable();
											// Nesting is turned off for the delegated translation,
											// so a group is not expanded again on the definition
											// side.
											if (!result.Check(TranslateCDCondition(
												newCondition, out dalCondition, tables.ClasificationDefs, false)))
												return result;
											// The join is keyed by prefix, so several definition
											// conditions add one left outer join from the
											// classification's definition id to the definition id;
											// an IsNull test adds no join.
											if (!tables.Joins.ContainsKey(masterCol) && (newCondition.DALOperator
												!= SSOperationType.IsNull))
												tables.Joins.Add(masterCol,
													new CJoinCriteria(tables.Clasifications.ClasificationsDefIdColumn,
													tables.ClasificationDefs.ClasificationsDef.IdColumn,
													SSJoinType.LeftOuter));
										}
										break;
								}
							}
							break;
					}
					// Every path that produced no DAL condition ends here: a missing column, an
					// unknown prefix, or an empty group.
					if (dalCondition == null)
					{
						if (critCondition.FieldName != null)
							result.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
						else
							result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
					}
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}
		#endregion Konwersja
		#region Odczyty
		#region ClasySimilarObj
		/// <summary>
		/// Metoda umożliwiająca pobieranie klasyfikacji spełniających warunki.
		/// </summary>
		/// <param name="conditions">Warunki wyszukiwania obiektów.</param>
		/// <param name="similarObjects">Lista obiektów spełniających warunki.</param>
		/// <returns>Wynik operacji.</returns>
		public static IResult GetClasSimilarObjects(IEnumerable<CritCondition> conditions,
			out IList<IIdentifiable> similarObjects)
		{
			similarObjects = null;
			CResult result = CResult.New("GetClasSimilarObjects");
			if (!result.Check(FClasifications.Initialize()))
				return result;
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The shared tables object goes through translation so joins are registered,
					// but the load below receives only the translated condition list.
					ClasificationsDataTable tables = new ClasificationsDataTable();
					List<ICondition> conditionsList = new List<ICondition>();
					foreach (CritCondition condition in conditions)
					{
						CCondition dalCondition = null;
						if (!result.Check(TranslateClasCondition(condition, out dalCondition, tables, true)))
							return result;
						conditionsList.Add(dalCondition);
					}
					if (tables.Clasifications == null)
						return result;
					DREnumerable<CClasification> clasifications = null;
					// The load gets the translated conditions together with -1 and null for its
					// other arguments; a failure leaves similarObjects null.
					result.Check(_GetClasifications(out clasifications, -1, null, null, conditionsList, null));
					if (!result)
						return result;
					similarObjects = new List<IIdentifiable>();
					// The enumerable is disposed after all classifications have been copied into
					// the list, so the returned list does not depend on it.
					using (clasifications)
						foreach (CClasification clas in clasifications)
							similarObjects.Add(clas);
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}
		/// <summary>
		/// Metoda umożliwiająca pobieranie identyfikatorów klasyfikacji spełniających warunki.
		/// </summary>
		/// <param name="conditions">Warunki wyszukiwania obiektów.</param>
		/// <param name="similarObjects">Lista identyfikatorów obiektów spełniających warunki.</param>
		/// <returns>Wynik operacji.</returns>
		public static IResult GetClasSimilarObjectsId(IEnumerable<CritCondition> conditions,
			out IList<IIdentifier> similarObjects)
		{
			// Follows the same flow as GetCDSimilarObjectsId, but on the classifications table,
			// using TranslateClasCondition.
			similarObjects = null;
			CResult result = CResult.New("GetClasSimilarObjectsId");
			if (!result.Check(Initialize()))
				return result;
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					ClasificationsDataTable tables = new ClasificationsDataTable();
					List<ICondition> conditionsList = new List<ICondition>();
					foreach (CritCondition condition in conditions)
					{
						CCondition dalCondition = null;
						if (!result.Check(TranslateClasCondition(condition, out dalCondition, tables, true)))
							return result;
						conditionsList.Add(dalCondition);
					}
					if (tables.Clasifications == null)
						return result;
					List<IJoinCriteria> joinCriteriaList = tables.GetJoins();
					CDALRequest req = null;
					// With no joins the request reads the classifications table alone; a
					// definition condition adds a join, and then the join list provides both
					// tables.
					if (joinCriteriaList.Count == 0)
						req = new CDALRequest(tables.Clasifications,
							CDALRequest.GetResCols(tables.Clasifications.IdColumn,
							tables.Clasifications.GuidColumn),
							conditionsList);
					else
						req = new CDALRequest(null, null,
							CDALRequest.GetResCols(tables.Clasifications.IdColumn,
							tables.Clasifications.GuidColumn),
							joinCriteriaList,
							conditionsList);
					IDALResult reqResult = DALFExec.ExecuteCmd(req);
					if (!result.Check(reqResult))
						return result;
					similarObjects = new List<IIdentifier>();
					DALDataReader reader = reqResult.DataReader;
					try
					{
						// Each row gives the classification's int "Id" and Guid; the loop leaves
						// the list empty when no rows match.
						while (reader.Read())
						{
							CIdentifier clasDefId = new CIdentifier(
								reader.GetInt32(reader.GetOrdinal("Id")),
								reader.GetGuid(reader.GetOrdinal(ClasGuidColumnName)));
							similarObjects.Add(clasDefId);
						}
					}
					finally
					{
						reader.Close();
					}
				}
			}
			catch (Exception readException)
			{
				result.Add(readException);
			}
			return result;
		}
		#endregion ClasySimilarObj
		/// <summary>
		/// Metoda pobiera opisy pól warunków kryteriów do wyszukiwania klasyfikacji.
		/// </summary>
		/// <returns>Wynik pobrania danych.</returns>
		public static IResult GetClasCriterionConditionFields(out ICollection<CritConditionField> fields)
		{
			CResult result = CResult.New("GetClasCriterionConditionFields");
			fields = null;
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// "ClasificationDef.Id.GuidId" is the path that translation turns into a join
					// to the definition table; the other names map to classification columns.
					fields = new CritConditionField[]
						{
							new CritConditionField("Id.GuidId", typeof(Guid),"Identyfikator globalny"),
							new CritConditionField("ClasificationDef.Id.GuidId", typeof(Guid),"Identyfikator globalny definicji klasyfikacji"),
							new CritConditionField("Name", typeof(string),"Nazwa"),
							new CritConditionField("TypeName", typeof(string),"Nazwa typu"),
							new CritConditionField("Owner", typeof(string),"Właściciel")
						};
				}
			}
			catch (Exception readException)
			{
				result.Add(readException);
			}
			return result;
		}

		/// <summary>
		/// Builds a fresh DataSetClasifications and returns its classifications table; joinCrit is
		/// always null.
		/// </summary>
		private static IResult GetClasTableAndJoinCriteria(out DataTable dt, out IJoinCriteria[] joinCrit)
		{
			CResult result = CResult.New("GetClasTableAndJoinCriteria");
			dt = null;
			joinCrit = null;
			try
			{
				DataSetClasifications ds = new DataSetClasifications();
				dt = ds.Clasifications;
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}
		/// <summary>
		/// Metoda udostępniająca listę pól konfliktowych klasyfikacji.
		/// </summary>
		/// <param name="columns">Lista pól kolumn o nazwach pól w klasie i opisie kolumn w bazie danych</param>
		/// <returns>Wynik operacji</returns>
		private static IResult GetClasConflictColumns(out Dictionary<string, string> columns)
		{
			CResult result = CResult.New("GetClasConflictColumns");
			// Created before the try block, so the caller gets a non-null dictionary even when an
			// exception is recorded.
			columns = new Dictionary<string, string>();
			try
			{
				using (FA.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					columns.Add("Name", "Nazwa");
					columns.Add("TypeName", "Nazwa typu");
					columns.Add("Owner", "Właściciel");
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}
		#endregion Odczyty

		#region Modyfikacja
		#region Zdarzenia
		#region Definicja klasyfikacji
		/// <summary>
		/// Reports records being classified or unclassified; the base holds the record identifiers
		/// and the change type, and this class adds the classification they concern.
		/// </summary>
		[Serializable]
		public class RecordsClasifiedEventArgs : DataChangedEventArgs
		{
			internal RecordsClasifiedEventArgs(IIdentifier clasificationId,
			   IList<IIdentifier> clasifiedRecords,
			   DataChangeType changeType) :
				base(clasifiedRecords, changeType)
			{
				this.clasificationId = clasificationId;
			}
			/// <summary>
			/// The copy constructor passes the source to the base constructor and carries over its
			/// classification id.
			/// </summary>
			public RecordsClasifiedEventArgs(RecordsClasifiedEventArgs dataChangedEventArgs) :
				base(dataChangedEventArgs)
			{
				clasificationId = dataChangedEventArgs.clasificationId;
			}
			private IIdentifier clasificationId;
			public IIdentifier ClasificationId
			{
				get
				{
					return clasificationId;
				}
			}
		}
		/// <summary>
		/// Carries a single definition and no change type or identifier list, unlike the
		/// DataChangedEventArgs-based classes below.
		/// </summary>
		public class ModifiedClasificationDefEventArgs : EventArgs
		{
			public ModifiedClasificationDefEventArgs(IClasificationDef clasificationDef) : base()
			{
				this.clasificationDef = clasificationDef;
			}
			private IClasificationDef clasificationDef;
			public IClasificationDef ClasificationDef
			{
				get
				{
					return clasificationDef;
				}
			}
		}
		/// <summary>
		/// Klasa zdarzenia zmiany definicji klasyfikacji
		/// </summary>
		public class ChangedClasificationDefEventArgs : DataChangedEventArgs
		{
			/// <summary>
			/// Konstruktor
			/// </summary>
			/// <param name="clasificationDef">opis klasyfikacji</param>
			/// <param name="changeType">typ zmiany</param>
			internal ChangedClasificationDefEventArgs(IClasificationDef clasificationDef,
				DataChangeType changeType)
				: base(clasificationDef.Id, changeType)
			{
				// The base receives clasificationDef.Id, so a null definition throws before this
				// assignment runs.
				this.clasificationDef = clasificationDef;
			}
			internal ChangedClasificationDefEventArgs(IIdentifier id,
				DataChangeType changeType)
				: base(id, changeType)
			{
				// Built from an identifier alone, so handlers may receive a null ClasificationDef
				// and should use the base identifier instead.
				this.clasificationDef = null;
			}
			private IClasificationDef clasificationDef;
			public IClasificationDef ClasificationDef
			{
				get
				{
					return clasificationDef;
				}
			}
		}

		/// <summary>
		/// Reports one change type for a list of definition identifiers at once; it carries no
		/// definition objects.
		/// </summary>
		public class ChangedClasificationDefsEventArgs : DataChangedEventArgs
		{
			internal ChangedClasificationDefsEventArgs(IList<IIdentifier> ids,
				DataChangeType changeType)
				: base(ids, changeType)
			{
			}
		}
		#endregion Definicja klasyfikacji
		#endregion Zdarzenia
		#endregion Modyfikacja
		#endregion Objekty
		#endregion Odczyty
		#endregion ClasificationDef
	}
}
