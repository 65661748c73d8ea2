/*
 * Defines the text-search fields offered for elements, maps a chosen field to a column name, and
 * declares the per-session state type. It also declares a set of filtered queries over elements,
 * in two groups. One group returns an IList of IElement objects; the other returns a raw
 * ElementsDataTable. Every public filter runs the same steps: it validates its arguments, calls
 * FElements.Initialize, and then takes the application state lock for FirmLoggedOn. Inside the
 * lock it builds one or two CCondition objects and passes them to a private ByCustom overload.
 * Exceptions are caught and added to the returned result, so callers learn of failures from the
 * IResult and not from thrown exceptions.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct {
    public static partial class FElements {
        /// <summary>
        /// Fills the out array with four searchable fields and returns a new result to which
        /// nothing is added. The first two fields use plain element column names and pass false as
        /// the third argument. The last two use aliased extended-attribute columns and pass true.
        /// </summary>
        public static IResult
        GetTextSearchFields(out TextSearchField[] textToSearchField) {
			CResult result
                = new CResult("FDicts_GetSearchFilters");
			// These tables are created only so that their typed column objects can be read. No
			// rows are loaded into them.
			DataSetStruct.ElementsDataTable et
				= new DataSetStruct.ElementsDataTable();
			DataSetStruct.ElementExAttributesDataTable eaet
				= new DataSetStruct.ElementExAttributesDataTable();

			// The attribute columns go through DALDataReader.PrepareColumnAlias together with
			// their own table, while the element columns use ColumnName directly. Keep this split
			// if a field is added, so that each field carries the same kind of name as its
			// neighbours. The Polish strings are the display labels.
			textToSearchField = new TextSearchField[] {
				new TextSearchField(
					et.ShortcutColumn.ColumnName,"Skrót",false),
				new TextSearchField(
					et.TitleColumn.ColumnName,"Nazwa",false),
				new TextSearchField(
					DALDataReader.PrepareColumnAlias(eaet.NameColumn,eaet),
					"Atrybut tekstowy", true),
				new TextSearchField(
					DALDataReader.PrepareColumnAlias(
						eaet.StringValueColumn,eaet),
					"Wartość atrybutu", true)
				};
			// The result is returned as created. No step in this method adds an error to it.
			return result;
		}
        /// <summary>
        /// Maps a search field to the column a query should use. As written, columnName is always
        /// tsf.Field unchanged and isNIP is always false, so no field is treated as a NIP lookup
        /// here.
        /// </summary>
        public static IResult
        GetColumnNameForTextSearchField(TextSearchField tsf, out string
		    columnName, out bool isNIP) {
            CResult result 
                = new CResult("FContractors.GetColumnNameForTextSearchField");

			isNIP = false;
			columnName = tsf.Field;

			return result;
		}

		#region Classes 
		/// <summary>
		/// Holds the per-session state of FElements: initialization flags, a tag string, and the
		/// registries of change handlers. The handler registries are keyed by element identifier or
		/// by Guid, and all are created empty with the object.
		/// </summary>
		private class SessionData {
			public bool m_Initializing;
			/// <summary>
			/// BoolLock starts as false. Any code that reads or sets it together with
			/// m_Initializing must keep both values consistent.
			/// </summary>
			public BoolLock m_Initialized = new BoolLock(false);
			public string m_Str_CTX_KEY__ELEMENTS_tag;

			// Handlers 
			public Dictionary<IIdentifier,List<ElementChangeEventHandler>>
				m_Old_ElementChangingHandlers = 
					new Dictionary<IIdentifier,List<ElementChangeEventHandler>>();
			public Dictionary<IIdentifier,List<EventHandler<CancelElementChangingEventArgs>>>
				m_ElementChangingHandlers = 
					new Dictionary<IIdentifier,List<EventHandler<CancelElementChangingEventArgs>>>();
			/// <summary>
			/// Because this is a SortedDictionary, enumerating it visits the handler lists in Guid
			/// order and not in insertion order.
			/// </summary>
			public SortedDictionary<Guid,List<ResultEventHandler<ElementChangedEventArgs>>>
				m_ElementChangedHandlers = 
					new SortedDictionary<Guid,List<ResultEventHandler<ElementChangedEventArgs>>>();
			/// <summary>
			/// Unlike the Guid-keyed registry above, these handlers are kept in one flat list with
			/// no key.
			/// </summary>
			public List<EventHandler<ElementChangedEventArgs>>
				m_Synchronous_ElementChangedHandlers = 
					new List<EventHandler<ElementChangedEventArgs>>();
			public List<EventHandler<CancelExAttributesChangingEventArgs>>
				m_AttributeChangingHandlers = 
					new List<EventHandler<CancelExAttributesChangingEventArgs>>();
			public Dictionary<IIdentifier,AllElementsOfKindWithBaseHandler>
				m_AllElementsOfKindWithBaseHandlers =
					new Dictionary<IIdentifier,AllElementsOfKindWithBaseHandler>();
			public List<Guid>
				ImportantAttributesGuids = new List<Guid>();
		}
		#endregion
	}
	
	// <FGetByFilter>
	public static partial class FElements {
		public static partial class Filter {
			/// <summary>
			/// Returns the elements whose Id is above the given identifier, including it when
			/// bordersCounts is true. When getExtInfo is true, each element's extended info is also
			/// read through ByCustom.
			/// </summary>
			public static IResult 
			ByIdGreaterThan(IIdentifier id, bool bordersCounts, bool getExtInfo, 
				out IList<IElement> elements) {
				// The out parameter is cleared first, so every early return below leaves elements
				// null.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("id",id,null,CIdentifier.Empty),
				});
				// Validation runs before Initialize. A bad argument therefore returns the
				// validation result without touching FElements state.
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				// On an initialization error the method returns the result from Initialize itself.
				// That result does not include the FilteringElements context given to the
				// validator.
				if (getResult.Error) return getResult;

				// realizacja
				try {
					// The state lock lives in a using block, so it is held only around the query.
					// Dispose releases it even when ByCustom throws.
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						// bordersCounts chooses the operator. For id 10, true gives Id >= 10 and
						// false gives Id > 10. The numeric IntId is compared, not the identifier
						// object.
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.GreaterOrEqual
									: SSOperationType.Greater,
								id.IntId)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					// The exception is added to the same result that carries the validation
					// context. Elements may stay null in this case.
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// This mirrors ByIdGreaterThan with the opposite operator. For id 10, bordersCounts
			/// true gives Id &lt;= 10 and false gives Id &lt; 10.
			/// </summary>
			public static IResult 
			ByIdLessThan(IIdentifier id, bool bordersCounts, bool getExtInfo, 
				out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("id",id,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.LessOrEqual
									: SSOperationType.Less,
								id.IntId)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Both identifiers are validated before Initialize is called. The first condition
			/// bounds Id from below and the second from above. For idFrom 10 and idTo 20 with
			/// bordersCounts true, this is Id &gt;= 10 and Id &lt;= 20. Neither condition passes an
			/// SSLogic argument, so how they combine is left to CCondition's default. If idFrom is
			/// greater than idTo, no check here rejects the call.
			/// </summary>
			public static IResult 
			ByIdInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, 
				bool getExtInfo, out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("idFrom",idFrom,null,CIdentifier.Empty),
						new CParamValidator("idTo",idTo,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.GreaterOrEqual
									: SSOperationType.Greater,
								idFrom.IntId), 
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.LessOrEqual
									: SSOperationType.Less,
 							idTo.IntId)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Selects the elements outside the range given by idFrom and idTo. This only works
			/// because of the explicit SSLogic.Or on the second condition, below.
			/// </summary>
			public static IResult 
			ByIdNotInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, 
				bool getExtInfo, out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("idFrom",idFrom,null,CIdentifier.Empty),
						new CParamValidator("idTo",idTo,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						// The second condition carries SSLogic.Or, so a row matches either bound.
						// For 10 and 20, bordersCounts true gives Id <= 10 OR Id >= 20, so the
						// borders 10 and 20 are returned as well. With false it gives Id < 10 OR
						// Id > 20.
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.LessOrEqual
									: SSOperationType.Less,
								idFrom.IntId),
							new CCondition(SSLogic.Or,
								Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.GreaterOrEqual
									: SSOperationType.Greater,
								idTo.IntId)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Matches Title with the Like operator, passing likeMask unchanged. Wildcards such as
			/// % must therefore be supplied by the caller.
			/// </summary>
			public static IResult 
			ByTitleLike(string likeMask, bool getExtInfo, 
				out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Title,
								SSOperationType.Like,
								likeMask)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Matches Shortcut with Like, optionally limited to one element kind. elementKindId is
			/// not passed to the validator, so null is an accepted value.
			/// </summary>
			public static IResult 
			ByShortcutLike(string likeMask, IIdentifier elementKindId, bool getExtInfo, 
				out IList<IElement> elements) { 
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						// When a kind is given, a second condition requires ElementKindId to equal
						// its IntId. When the kind is null, only the shortcut mask applies, across
						// all kinds.
						if (elementKindId != null) {
							result.Check(
							ByCustom(new ICondition[] {
								new CCondition(Structs.Elem.Shortcut,
									SSOperationType.Like,
									likeMask),
								new CCondition(Structs.Elem.ElementKindId,
									SSOperationType.Equal,
									elementKindId.IntId)
							}, getExtInfo, out elements));
						}
						else {
							result.Check(
							ByCustom(new ICondition[] {
								new CCondition(Structs.Elem.Shortcut,
									SSOperationType.Like,
									likeMask)
							}, getExtInfo, out elements));
						}
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Matches AccountNo with Like, using the mask as given. The flow is the same as
			/// ByTitleLike.
			/// </summary>
			public static IResult 
			ByAccountLike(string likeMask, bool getExtInfo, 
				out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.AccountNo,
								SSOperationType.Like,
								likeMask)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Unlike the Like filters, this is an exact Equal match on Position. The integer
			/// position is passed to the validator together with 0.
			/// </summary>
			public static IResult 
			ByAccount(int position, bool getExtInfo, out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("position",position,0),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Position,
								SSOperationType.Equal,
								position)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			} 
			/// <summary>
			/// Matches Description with Like. Validation, initialization, locking and exception
			/// handling follow the same order as the other filters.
			/// </summary>
			public static IResult 
			ByDescriptionLike(string likeMask, bool getExtInfo, 
				out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Description,
								SSOperationType.Like,
								likeMask)
						}, getExtInfo, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			} 

			/// <summary>
			/// With no aggregates, this forwards to the main overload with an empty aggregate
			/// array.
			/// </summary>
			private static IResult
			ByCustom(IEnumerable<ICondition> conditions, bool getExtInfo,
				out IList<IElement> elements) {
				return ByCustom(conditions,new IAggregate[] { }
					,getExtInfo,out elements);
			}
			/// <summary>
			/// Runs the conditions through the ByCustom overload that outputs an ElementsDataTable.
			/// It then turns each row into an IElement, so the list keeps the row order of the
			/// table.
			/// </summary>
			private static IResult
			ByCustom(IEnumerable<ICondition> conditions,
				IEnumerable<IAggregate> aggregates, bool getExtInfo,
				out IList<IElement> elements) {
				elements = null;

				// uruchamianie
				DataSetStruct.ElementsDataTable dt;
				// The inner result is wrapped in a new CResult. Exceptions caught below are added
				// to this wrapper.
				CResult result = new CResult(
					ByCustom(conditions,aggregates,out dt));

				// realizacja
				try {
					if (result.Success) {
						// The list is built only on success. Its capacity equals the row count, so
						// one row gives one entry.
						elements = new List<IElement>(dt.Count);
						foreach (DataSetStruct.ElementsRow r in dt) {
							IElement element = InstanceFromRow(r);
							{
								// ExtendedInfo is read and discarded only to run its getter now,
								// while the rows are being turned into elements. A null element is
								// skipped here.
								if (getExtInfo && element != null)
									_ = element.ExtendedInfo;
							}
							// A null returned by InstanceFromRow is still added. The list length
							// always equals dt.Count, and callers may see null entries.
							elements.Add(element);
						}
					}
				}
				catch (Exception ex) {
					// On any exception the partly built list is dropped, so callers never receive
					// a partial result.
					elements = null;
					result.Add(ex);
				}

				return result;
			}
			
			/// <summary>
			/// Pobiera Id większe niż podany
			/// </summary>
			public static IResult 
			ByIdGreaterThan(IIdentifier id, bool bordersCounts, 
				out DataSetStruct.ElementsDataTable elements) {
				// This is the data-table form of ByIdGreaterThan. Validation, initialization and
				// the lock are the same, but rows come back as an ElementsDataTable. No IElement
				// objects are created and there is no getExtInfo step.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("id",id,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.GreaterOrEqual
									: SSOperationType.Greater,
								id.IntId)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Pobiera Id mniejsze niż podany
			/// </summary>
			public static IResult 
			ByIdLessThan(IIdentifier id, bool bordersCounts, 
				out DataSetStruct.ElementsDataTable elements) {
				// This is the data-table form of ByIdLessThan. For id 10, bordersCounts true gives
				// Id <= 10 and false gives Id < 10.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("id",id,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.LessOrEqual
									: SSOperationType.Less,
								id.IntId)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Zwraca wszystkie Id znajdujące się w podanym przez użytkownika przedziale
			/// </summary>
			/// <param name="idFrom">ID od...</param>
			/// <param name="idTo">ID poniżej...</param>
			/// <param name="bordersCounts">Czy granice przedziału wliczane są do narzucanego ograniczenia? </param>
			public static IResult 
			ByIdInRange(IIdentifier idFrom, IIdentifier idTo, bool bordersCounts, 
				out DataSetStruct.ElementsDataTable elements) {
				// This is the data-table form of ByIdInRange. Both bounds use the same
				// bordersCounts choice, so one bound cannot be inclusive while the other is
				// exclusive.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("idFrom",idFrom,null,CIdentifier.Empty),
						new CParamValidator("idTo",idTo,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.GreaterOrEqual
									: SSOperationType.Greater,
								idFrom.IntId), 
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.LessOrEqual
									: SSOperationType.Less,
 							idTo.IntId)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Zwraca wszystkie id, które znajdują się poza podanym przez użytkownika przedziałem.
			/// </summary>
			/// <param name="idFrom">ID przedziału od...</param>
			/// <param name="idTo">ID przedzialu poniżej...</param>
			/// <param name="bordersCounts">Czy granice przedziału wliczane są do narzucanego ograniczenia? </param>
			public static IResult 
			ByIdNotInRange(IIdentifier idFrom, IIdentifier idTo, 
				bool bordersCounts, out DataSetStruct.ElementsDataTable elements) {
				// This is the data-table form of ByIdNotInRange. It also depends on SSLogic.Or on
				// the second condition to join the two bounds.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("idFrom",idFrom,null,CIdentifier.Empty),
						new CParamValidator("idTo",idTo,null,CIdentifier.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						// For idFrom 10 and idTo 20 with bordersCounts false, rows match Id < 10
						// OR Id > 20, so 10 through 20 are left out.
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.LessOrEqual
									: SSOperationType.Less,
								idFrom.IntId),
							new CCondition(SSLogic.Or,
								Structs.Elem.Id,
								bordersCounts ? 
									SSOperationType.GreaterOrEqual
									: SSOperationType.Greater,
								idTo.IntId)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Zwraca wszystkie tytuły, które pasują do podanego przez użytkownika parametru 
			/// </summary>
			/// <param name="likeMask">np: "%EURO%"</param>
			public static IResult 
			ByTitleLike(string likeMask, out DataSetStruct.ElementsDataTable elements) {
				// This is the data-table form of ByTitleLike. The mask reaches the Like condition
				// unchanged.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Title,
								SSOperationType.Like,
								likeMask)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			}
			/// <summary>
			/// Zwraca wszystkie skróty, które pasują do podanego przez użytkownika parametru
			/// </summary>
			/// <param name="likeMask">np: "%EU%"</param>
			/// <param name="elementKindId">Id rodzaju elementu (opcjonalne)</param>
			public static IResult 
			ByShortcutLike(string likeMask, IIdentifier elementKindId, 
				out DataSetStruct.ElementsDataTable elements) { 
				// This is the data-table form of ByShortcutLike. A null elementKindId is allowed
				// and removes the kind restriction.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {

						// Either branch writes elements through ByCustom. Only the number of
						// conditions differs.
						if (elementKindId != null) {
							result.Check(
							ByCustom(new ICondition[] {
								new CCondition(Structs.Elem.Shortcut,
									SSOperationType.Like,
									likeMask),
								new CCondition(Structs.Elem.ElementKindId,
									SSOperationType.Equal,
									elementKindId.IntId)
							}, out elements));
						}
						else {
							result.Check(
							ByCustom(new ICondition[] {
								new CCondition(Structs.Elem.Shortcut,
									SSOperationType.Like,
									likeMask)
							}, out elements));
						}
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			} 
			/// <summary>
			/// Zwraca wszystkie nr konta dla elementów, które pasują do podanego przez użytkownika parametru
			/// </summary>
			/// <param name="likeMask">np: "%17514%"</param>
			public static IResult 
			ByAccountLike(string likeMask, 
				out DataSetStruct.ElementsDataTable elements) { 
				// This is the data-table form of ByAccountLike, matching AccountNo with the
				// caller's mask.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.AccountNo,
								SSOperationType.Like,
								likeMask)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			} 
			/// <summary>
			/// Zwraca wszystkie elementy, których opis pasuje do podanego przez użytkownika parametru
			/// </summary>
			public static IResult 
			ByDescriptionLike(string likeMask, 
				out DataSetStruct.ElementsDataTable elements) { 
				// This is the data-table form of ByDescriptionLike. As with the other filters, the
				// out table stays null if validation or Initialize fails.
				elements = null;

				// uruchamianie
				CResult result = EVRIVIKParamsValidator.Validate(
					Resources.FilteringElements,
					new IParamValidator[] { 
						new CParamValidator("likeMask",likeMask,null,string.Empty),
				});
				if (!result.Success) return result;
				IResult getResult = FElements.Initialize();
				if (getResult.Error) return getResult;

				// realizacja
				try {
					using (FApplication.AcquireStateLockIf(
							ApplicationState.FirmLoggedOn)) {
						result.Check(
						ByCustom(new ICondition[] {
							new CCondition(Structs.Elem.Description,
								SSOperationType.Like,
								likeMask)
						}, out elements));
					}
				}
				catch (Exception ex) {
					result.Add(ex);
				}

				return result;
			} 
		}
	}
	// </FGetByFilter>
}
