/*
 * Dictionary actions that need no session tied to one dictionary: operation descriptors, private
 * session state holding a dictionary cache and change-handler lists, and filter queries over the
 * dictionaries table. Each Filter method builds one or two CCondition objects and hands them to
 * ByCustom. The table-returning ByCustom remaps the conditions onto fresh tables, runs a join with
 * element kinds through DALFExec and merges the rows back. The list-returning ByCustom calls it
 * first, then turns each row into an IDict with FDicts.InstanceFromRow. Operation descriptors take
 * their id from SessionData when one is set, or else from OperationsGuids.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Users;
using System.Diagnostics.CodeAnalysis;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Udostępnia te działania słownika, które w ogólności nie wymagają istnienia sesji związanej z wybranym słownikiem.
	/// </summary>
	public static partial class FDicts
	{
		//operacje mające uprawnienia i które można delegować
		public static partial class Operations
		{
			/// <summary>
			/// Builds a new COperation on every read. The id comes from SessionData when set, or
			/// else from the fixed OperationsGuids value. Shortcut, Name and Description all use
			/// the same resource text.
			/// </summary>
			public static IOperation EditAttributes
			{
				get
				{
					return new COperation() { Id = SessionData.EditAttributesOperationId == null ? new CIdentifier(OperationsGuids.EditAttributes) : SessionData.EditAttributesOperationId, Shortcut = Common.Dictionaries.FDictsResources.EditAttributesOperationName, Name = Dictionaries.FDictsResources.EditAttributesOperationName, Description = Dictionaries.FDictsResources.EditAttributesOperationName };
				}
			}

			/// <summary>
			/// Same pattern as EditAttributes: the id set in SessionData wins over the
			/// OperationsGuids fallback, and a new object is returned on each read.
			/// </summary>
			public static IOperation Delegate
			{
				get
				{
					return new COperation() { Id = SessionData.DelegateOperationId == null ? new CIdentifier(OperationsGuids.Delegate) : SessionData.DelegateOperationId, Shortcut = Common.Dictionaries.FDictsResources.DelegateOperationName, Name = Dictionaries.FDictsResources.DelegateOperationName, Description = Dictionaries.FDictsResources.DelegateOperationName };
				}
			}

			/// <summary>
			/// Unlike the other two, the shortcut is the fallback guid turned into text, even when
			/// SessionData supplies a different id.
			/// </summary>
			public static IOperation AddDict
			{
				get
				{
					return new COperation() { Id = SessionData.AddDictOperationId == null ? new CIdentifier(OperationsGuids.AddDict) : SessionData.AddDictOperationId, Shortcut = OperationsGuids.AddDict.ToString(), Name = Dictionaries.FDictsResources.AddDictOperationName, Description = Dictionaries.FDictsResources.AddDictOperationNameDesc };
				}
			}
		}

		/// <summary>
		/// Shared state for dictionary actions: operation ids, the current dictionary,
		/// change-handler lists and an id-keyed dictionary cache. All cache access locks on this
		/// instance.
		/// </summary>
		private class CSessionData
		{
			public bool Initializing = new bool();

			/// <summary>
			/// Slownik z ktorym aktualnie pracujemy
			/// </summary>
			public IDict MainDict = null;


			//operacje na słowniku
			public IIdentifier AddDictOperationId = null;
			/// <summary>
			/// These ids stay null until assigned. The Operations getters above treat null as "use
			/// the OperationsGuids default".
			/// </summary>
			public IIdentifier EditElementsOperationId = null;
			public IIdentifier AddElementsOperationId = null;
			public IIdentifier DeleteElementsOperationId = null;
			public IIdentifier ChangeActivityOperationId = null;
			public IIdentifier EditDictOperationId = null;
			public IIdentifier DeleteDictOperationId = null;
			public IIdentifier EditAttributesOperationId = null;
			public IIdentifier DelegateOperationId = null;

			public bool AddingNewDict;

			[ThreadStatic]
			/// <summary>
			/// Flaga oznaczająca, że wykonujemy aktualnie proces delegowania uprawnień (omijanie prawdziwego delegowania). Zapobiega również wywołaniu akcji usuwania.
			/// </summary>
			public bool DelegatingPermissions = false;

			/// <summary>
			/// Empties the cache under the same lock that AddDictToCache and GetDictFromCache use.
			/// </summary>
			public void ClearDictionariesCache()
			{
				lock (this)
					dictsCache.Clear();
			}

			/// <summary>
			/// Takes the same lock as the other cache methods; an id that is already cached keeps
			/// its entry.
			/// </summary>
			public void AddDictToCache(IDict dict)
			{
				lock (this)
				{
					IDict cached;
					// Null dictionaries and null or empty ids are skipped silently, so nothing is
					// cached under an empty key.
					if (dict != null && !CIdentifier.IsNullOrEmpty(dict.Id) && !dictsCache.TryGetValue(dict.Id, out cached))
						dictsCache.Add(dict.Id, dict);
				}
			}

			/// <summary>
			/// Returns null for a null or empty id. On a miss it loads the dictionary with
			/// FDicts.GetDict and checks the result with CResult.Verify, all while holding the
			/// lock. A loaded dictionary is stored under its own Id. When nothing is found, null is
			/// returned and nothing is cached, so a later call tries the load again.
			/// </summary>
			public IDict GetDictFromCache(IIdentifier dictId)
			{
				lock (this)
				{
					if (CIdentifier.IsNullOrEmpty(dictId))
						return null;

					IDict _ret;
					dictsCache.TryGetValue(dictId, out _ret);

					if (_ret == null)
					{
						CResult.Verify(FDicts.GetDict(dictId, out _ret));

						if (_ret != null)
							dictsCache.Add(_ret.Id, _ret);
					}
					return _ret;
				}
			}


			/// <summary>
			/// Starts out false.
			/// </summary>
			public BoolLock Initialized = new BoolLock(false);

			public List<EventHandler<CancelDictionaryChangingEventArgs>> ChangingHandlers = new List<EventHandler<CancelDictionaryChangingEventArgs>>();

			public List<ResultEventHandler<DictionaryEventArgs>> DictionaryChangedHandlers = new List<ResultEventHandler<DictionaryEventArgs>>();

			public List<ResultEventHandler<DictionaryEventArgs>> Synchronous_DictionaryChangedHandlers = new List<ResultEventHandler<DictionaryEventArgs>>();

			/// <summary>
			/// Keyed by IIdentifier through DictionaryByIIdentifiers. Read or change it only
			/// through the locked methods above.
			/// </summary>
			private DictionaryByIIdentifiers<IDict> dictsCache = new DictionaryByIIdentifiers<IDict>();
		}

		/// <summary>
		/// Two sets of filters with the same names: one returns IDict lists, the other returns the
		/// raw DictionariesDataTable. Every filter ends in the matching ByCustom overload.
		/// </summary>
		public static class Filter
		{
			#region Filtrowanie słowników

			public static IResult ByShortcutLike(string likeMask, out List<IDict> dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Shortcut, SSOperationType.Like, likeMask) }, out dicts);
			}

			public static IResult ByNameLike(string likeMask, out List<IDict> dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Name, SSOperationType.Like, likeMask) }, out dicts);
			}

			/// <summary>
			/// bordersCounts picks an inclusive comparison. For id 10, true matches ids &gt;= 10
			/// and false matches ids &gt; 10. Comparison uses id.IntId.
			/// </summary>
			public static IResult ByIdGreaterThan(IIdentifier id, bool bordersCounts, out List<IDict> dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.GreaterOrEqual : SSOperationType.Greater, id.IntId) }, out dicts);
			}

			public static IResult ByIdLessThan(IIdentifier id, bool bordersCounts, out List<IDict> dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.LessOrEqual : SSOperationType.Less, id.IntId) }, out dicts);
			}

			public static IResult ByGuidMask(string guidMask, out List<IDict> dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Guid, SSOperationType.Like, guidMask) }, out dicts);
			}

			/// <summary>
			/// Both conditions must hold. For 10 and 20 with bordersCounts true this matches 10..20
			/// inclusive. With false it matches only ids strictly between 10 and 20.
			/// </summary>
			public static IResult ByIdInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out List<IDict> dicts)
			{
				return ByCustom(
					new CCondition[] 
					{ 
						new CCondition(Structs.ElemKind.Id,	bordersCounts ? SSOperationType.GreaterOrEqual : SSOperationType.Greater, idFrom.IntId), 
						new CCondition(Structs.ElemKind.Id,	bordersCounts ? SSOperationType.LessOrEqual : SSOperationType.Less, idTo.IntId) 
					}, out dicts);
			}

			/// <summary>
			/// The second condition is joined with SSLogic.Or. For 10 and 20 with bordersCounts
			/// true this matches ids &lt;= 10 or &gt;= 20, the complement of the exclusive range.
			/// </summary>
			public static IResult ByIdNotInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out List<IDict> dicts)
			{
				return ByCustom(
					new CCondition[] 
					{ 
						new CCondition(Structs.ElemKind.Id,	bordersCounts ? SSOperationType.LessOrEqual : SSOperationType.Less, idFrom.IntId), 
						new CCondition(SSLogic.Or,	Structs.ElemKind.Id,	bordersCounts ? SSOperationType.GreaterOrEqual : SSOperationType.Greater, idTo.IntId) 
					}, out dicts);
			}

			/// <summary>
			/// Runs the table query first and converts rows only if it succeeded. Any exception
			/// while converting leaves dicts null and is added to the returned result. If the query
			/// fails, dicts stays null.
			/// </summary>
			internal static IResult ByCustom(IEnumerable<ICondition> conditions, IEnumerable<IAggregate> aggregates, out List<IDict> dicts)
			{
				dicts = null;

				DataSetStruct.DictionariesDataTable preDicts;
				var res = new CResult(ByCustom(conditions, aggregates, out preDicts));

				try
				{
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						if (res.Success)
						{
							dicts = new List<IDict>(preDicts.Count);

							foreach (var row in preDicts)
								dicts.Add(FDicts.InstanceFromRow(row));
						}
					}
				}
				catch (Exception e)
				{
					dicts = null;

					res.Add(e);
				}

				return res;
			}

			internal static IResult ByCustom(IEnumerable<ICondition> conditions, out List<IDict> dicts)
			{
				// Passes an empty aggregate array, so callers without aggregates reach the same
				// path.
				return ByCustom(conditions, new IAggregate[0], out dicts);
			}

			public static IResult ByShortcutLike(string likeMask, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Shortcut, SSOperationType.Like, likeMask) }, out dicts);
			}

			public static IResult ByNameLike(string likeMask, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Name, SSOperationType.Like, likeMask) }, out dicts);
			}

			public static IResult ByIdGreaterThan(IIdentifier id, bool bordersCounts, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.GreaterOrEqual : SSOperationType.Greater, id.IntId) }, out dicts);
			}

			public static IResult ByIdLessThan(IIdentifier id, bool bordersCounts, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.LessOrEqual : SSOperationType.Less, id.IntId) }, out dicts);
			}

			public static IResult ByGuidMask(string guidMask, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(new CCondition[] { new CCondition(Structs.ElemKind.Guid, SSOperationType.Like, guidMask) }, out dicts);
			}

			public static IResult ByIdInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(
					new CCondition[] 
					{ 
						new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.GreaterOrEqual : SSOperationType.Greater, idFrom.IntId), 
						new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.LessOrEqual : SSOperationType.Less, idTo.IntId) 
					}, out dicts);
			}

			public static IResult ByIdNotInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(
					new CCondition[] 
					{ 
						new CCondition(Structs.ElemKind.Id, bordersCounts ? SSOperationType.LessOrEqual : SSOperationType.Less, idFrom.IntId), 
						new CCondition(SSLogic.Or, Structs.ElemKind.Id, bordersCounts ? SSOperationType.GreaterOrEqual : SSOperationType.Greater, idTo.IntId) 
					}, out dicts);
			}

			internal static IResult ByCustom(IEnumerable<ICondition> conditions, out DataSetStruct.DictionariesDataTable dicts)
			{
				return ByCustom(conditions, new IAggregate[0], out dicts);
			}

			/// <summary>
			/// The conditions are copied and their columns are rebound by name to the fresh tables
			/// built here, so the DAL request refers to the tables it fills. Once the tables are
			/// built, dicts points at the empty dictionaries table. A query that fails without
			/// throwing therefore returns an empty table, while a thrown exception returns null.
			/// </summary>
			internal static IResult ByCustom(IEnumerable<ICondition> conditions, IEnumerable<IAggregate> aggregates, out DataSetStruct.DictionariesDataTable dicts)
			{
				var res = new CResult(FDictsResources.GettingDictionariesByFilter);

				dicts = null;

				try
				{
					using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						var dictsPreRead = new DataSetStruct.DictionariesDataTable();
						var elemKindPreRead = new DataSetStruct.ElementKindsDataTable();

						// Both tables are put into one DataSet so the join criteria and the
						// rebound condition columns belong to the same set.
						var ds = new System.Data.DataSet();
						ds.Tables.Add(dictsPreRead);
						ds.Tables.Add(elemKindPreRead);

						dicts = dictsPreRead;

						List<ICondition> convConds = new List<ICondition>();

						foreach (var c in conditions)
						{
							CCondition convCond = new CCondition(c);

							// A condition whose column is outside both dictionary tables is
							// rejected. A condition without a column is passed through unchanged.
							if (convCond.Column != null)
							{
								if (convCond.Column.Table.TableName != dictsPreRead.TableName && convCond.Column.Table.TableName != elemKindPreRead.TableName)
									throw new DictsException("Kolumna nie pochodzi z tabel słownika (ani słownik ani rodzaj elementu)");

								// The column is looked up by name in the dictionaries table first.
								// If it is not there, the element-kinds table is used.
								convCond.Column = dicts.Columns[c.Column.ColumnName];

								if (convCond.Column == null)
									convCond.Column = elemKindPreRead.Columns[c.Column.ColumnName];
							}

							if (convCond == null)
								throw new DictsException("Kolumny tabel nie zgadzaja się");

							convConds.Add(convCond);
						}

						// Selects only the dictionaries table columns. The element-kinds table
						// joins in on ElementKindId, so conditions can filter on its columns too.
						var addRes = DALFExec.ExecuteCmd(
							new CDALRequest(
								dictsPreRead,
								null,
								DALMaker.MakeSelectItems(new System.Data.DataTable[] { dictsPreRead }),
								new IJoinCriteria[] { new CJoinCriteria(dictsPreRead.ElementKindIdColumn, elemKindPreRead.ElementKindIdColumn, SSJoinType.LeftInner) },
								convConds,
								null,
								null,
								null,
								ResultSetModifiers.None)
								);

						res.Add(addRes);

						if (addRes.Success)
						{
							// The joined rows arrive in the result table named "LastJoinRead".
							// MissingSchemaAction.Ignore drops any columns the dictionaries table
							// lacks.
							dicts.Merge(addRes.ResultDataSet.Tables["LastJoinRead"], true, System.Data.MissingSchemaAction.Ignore);
						}
					}
				}
				catch (Exception e)
				{
					dicts = null;

					res.Add(e);
				}

				return res;
			}
			#endregion
		}

		/// <summary>
		/// A pair of dictionary and element-kind tables, with extra join criteria keyed by name.
		/// </summary>
		public class DictsDataTables
		{
			/// <summary>
			/// Returns the custom joins in key order, then adds the dictionary-to-element-kind join
			/// on ElementKindId last.
			/// </summary>
			public List<IJoinCriteria> GetJoins()
			{
				var ret = new List<IJoinCriteria>();

				ret.AddRange(Joins.Values);
				ret.Add(new CJoinCriteria(Dictionaries.ElementKindIdColumn, ElementKinds.ElementKindIdColumn));

				return ret;
			}

			public DataSetStruct.DictionariesDataTable Dictionaries = new DataSetStruct.DictionariesDataTable();
			public DataSetStruct.ElementKindsDataTable ElementKinds = new DataSetStruct.ElementKindsDataTable();

			public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();
		}

		public enum DictsType
		{
			NotSet = 0,
			Base = 1,
			Tech = 2
		}

		private delegate void NotifyRemoteServiceOnChangedDictionaryDelegate(DictionaryEventArgs args);


		/// <summary>
		/// All is 3, the bitwise union of NonActive (1) and Active (2).
		/// </summary>
		[Flags]
		internal enum DictsActivity
		{
			NonActive=1,
			Active=2,
			All=NonActive|Active
		}


	}
}
