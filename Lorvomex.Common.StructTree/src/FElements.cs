/*
 * Reads elements, each joined to its element kind, through DAL requests, and saves or renumbers
 * single elements. Public methods validate their parameters, call Initialize() and then work under
 * FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn). Errors and exceptions are
 * gathered in a CResult and returned rather than thrown. Reads go from GetElements or _GetElements
 * into _GetElementsReader. That method builds the columns, joins, conditions and ordering, merges
 * in the caller's parts, adds text-search and filter conditions, and runs a DataReader request
 * that DREnumerable<CElement> wraps. Writes go through _SaveElement; GenerateValidAccountNo and
 * ChangeAccountNo first set AccountNo to fixed marker strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

using static Lorvomex.Common.DAL.DALMaker;

using Lorvomex.Common;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using System.Linq.Expressions;

// Conflicts
using System.Data.SqlClient;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree
{
	namespace Struct
	{
		static public partial class FElements
		{
			#region Getters

			/// <summary>
			/// Shortest overload: no external data set, aggregates or grouping, no attribute
			/// reading, no explicit DISTINCT and an empty FilterItems. maxRowsCount is passed
			/// through unchanged, so 0 or a negative value leaves the row limit unset.
			/// </summary>
			static internal IResult _GetElementsReader(out DALDataReader dr, int maxRowsCount,
				IEnumerable<IResultColumn> xtraResultColumns,
				IEnumerable<IJoinCriteria> xtraJoins,
				IEnumerable<ICondition> xtraConditions,
				IEnumerable<IOrderedCol> xtraOrderedCols) =>
				_GetElementsReader(null, out dr,
					xtraResultColumns, xtraJoins,
					xtraConditions, xtraOrderedCols,
					null,
					null,
					maxRowsCount, false, false, new FilterItems());

			/// <summary>
			/// Builds a request that returns one COUNT aggregate over ElementId instead of element
			/// rows. It uses the same kind join, text-search detection and filter handling as
			/// _GetElementsReader. dr stays null unless the DAL call succeeds.
			/// </summary>
			static private IResult _GetElementsCountReader(out DALDataReader dr,
				IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions,
				FilterItems filterItems)
			{
				CResult res = new CResult(nameof(_GetElementsReader));
				dr = null;
				try
				{
					DataSetStruct dataSet = new DataSetStruct();
					List<IJoinCriteria> joins = new List<IJoinCriteria>();
					List<ICondition> conds = new List<ICondition>();
					// The LeftInner join to ElementKinds makes the kind's Guid column available to
					// return with each element.
					joins.Add(new CJoinCriteria(dataSet.Elements.ElementKindIdColumn,
						dataSet.ElementKinds.ElementKindIdColumn,
						SSJoinType.LeftInner));
					//czy wyszukiwarka tekstowa
					bool textSearchFilter = false;
					{
						// Text search counts as active only when the item exists and its text is
						// non-empty; a missing item, null text or "" leaves it off.
						TextSearchItem textSearchItem = filterItems.GetTextSearchItem();
						if (textSearchItem != null &&
							textSearchItem.TextToSearch != null &&
							textSearchItem.TextToSearch.Length > 0)
						{
							textSearchFilter = true;
						}
					}
					List<IResultColumn> resCols = CDALRequest.GetResCols(true, dataSet.Elements);
					// typ przedmiotów
					resCols.Add(new CResultColumn(dataSet.ElementKinds.GuidColumn, CElement._ElementKindGuid));
					// resColsPlus is a copy, so attribute columns added for text search never
					// reach the resCols list that MergeRequestParameters and AppendFilterItems
					// receive.
					List<IResultColumn> resColsPlus = new List<IResultColumn>(resCols);
					if (textSearchFilter)
					{
						// With text search on, every column of ElementExAttributes gets an aliased
						// result column. A LeftOuter join on ElementId keeps elements that have no
						// attribute row.
						foreach (DataColumn item in dataSet.ElementExAttributes.Columns)
						{
							resColsPlus.Add(new CResultColumn(item, DALDataReader
								.PrepareColumnAlias(item, dataSet.ElementExAttributes)));
						}
						joins.Add(new CJoinCriteria(dataSet.Elements.ElementIdColumn,
							dataSet.ElementExAttributes.ElementIdColumn, SSJoinType.LeftOuter));
					}
					// Only the caller's joins and conditions are merged here; no ordering,
					// aggregates or grouping are passed, as the result is a single count.
					MergeRequestParameters(dataSet, null,
						extJoins, extConditions, null, null, null, resCols, joins, conds,
						null, null, null);
					AppendTextSearchParameters(filterItems,
						new ColumnNameFromTextSearchFieldDelegate(GetColumnNameForTextSearchField),
						resColsPlus, conds);
					AppendFilterItems(filterItems, resCols, conds);
					// The request selects only the count of ElementId and passes textSearchFilter
					// to CAggregate. No ordering or row limit is set.
					IDALResult dalResult = DALFExec.ExecuteCmd(new CDALRequest(
						null, null,
						CDALRequest.GetResCols(dataSet.Elements.ElementIdColumn),
						joins, conds, null,
						new IAggregate[]
						{
							new CAggregate(dataSet.Elements.ElementIdColumn, AggregateType.count, textSearchFilter)
						}, null, null, ResultSetModifiers.DataReader));
					// res.Check folds the DAL result into res; the reader is handed out only on
					// success.
					if (res.Check(dalResult))
					{
						dr = dalResult.DataReader;
					}
				}
				catch (Exception e)
				{
					// An exception is recorded in res and dr stays null, so callers must check the
					// result before using the reader.
					res.Add(e);
				}
				return res;
			}

			/// <summary>
			/// Pobiera przedmioty wskazanego rodzaju i tworzy IEnumerable przedmiotów
			/// </summary>
			/// <param name="dr">Wynik pobrania</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static private IResult _GetElementsReader(DataSetStruct extDataSet, out DALDataReader dr,
					IEnumerable<IResultColumn> extResultColumns,
					IEnumerable<IJoinCriteria> extJoins,
					IEnumerable<ICondition> extConditions,
					IEnumerable<IOrderedCol> extOrderedCols,
					IEnumerable<IAggregate> extAggregates,
					IEnumerable<IGrouppingColumn> extGroupping,
					int maxRowsCount, bool readAttributes,
					bool distinct,
					FilterItems filterItems)
			{
				// Main reader builder; every read path in this class ends here.
				CResult res = new CResult(nameof(_GetElementsReader));
				dr = null;

				try
				{
					// Reading attributes and caller ordering cannot be combined: with attributes
					// the order is fixed to ElementId ascending below. Asking for both returns an
					// error before any query runs.
					if (readAttributes && extOrderedCols != null && extOrderedCols.Any())
					{
						res.Add(new StructsException(nameof(_GetElementsReader) +
								": Nie można wskazywać kolumn do sortowania jeśli wraz z elementami w jednym zapytaniu" +
								" odczytywane są ich rozszeżone atrybuty"));
						return res;
					}
					// Tworzymy zbiór danych
					DataSetStruct dataSet = extDataSet != null ? extDataSet : new DataSetStruct();

					List<IResultColumn> resCols = CDALRequest.GetResCols(true, dataSet.Elements);
					resCols.Add(new CResultColumn(dataSet.ElementKinds.GuidColumn, CElement._ElementKindGuid));
					// ustalamy zalecony porządek sortowania
					List<IJoinCriteria> joins = new List<IJoinCriteria>();
					List<ICondition> conds = new List<ICondition>();
					List<IOrderedCol> orderedCols = new List<IOrderedCol>();
					List<IAggregate> aggregates = new List<IAggregate>();
					List<IGrouppingColumn> groupping = new List<IGrouppingColumn>();
					// The ElementId ascending default applies when attributes are read or the
					// caller gave no ordering. Example: readAttributes=false with one caller
					// column gives only that column, with no default added.
					if (readAttributes || extOrderedCols == null || !extOrderedCols.Any())
					{
						orderedCols.Add(new COrderedCol(dataSet.Elements, dataSet.Elements.ElementIdColumn, SSOrder.Ascending));
					}

					// Element kinds are joined on ElementKindId so the kind's Guid can be returned
					// under CElement._ElementKindGuid.
					joins.Add(new CJoinCriteria(dataSet.Elements.ElementKindIdColumn,
						dataSet.ElementKinds.ElementKindIdColumn,
						SSJoinType.LeftInner));

					//czy wyszukiwarka tekstowa
					bool textSearchFilter = false;
					{
						TextSearchItem textSearchItem = filterItems.GetTextSearchItem();
						if (textSearchItem != null &&
							textSearchItem.TextToSearch != null &&
							textSearchItem.TextToSearch.Length > 0)
						{
							textSearchFilter = true;
							// Text search forces DISTINCT whatever the distinct argument says,
							// because the outer join to attribute rows can repeat an element row.
							distinct = true;
						}
					}

					// resColsPlus takes the attribute columns; it goes to text search and is
					// selected only when readAttributes is true.
					List<IResultColumn> resColsPlus = new List<IResultColumn>(resCols);
					if (readAttributes || textSearchFilter)
					{
						foreach (DataColumn item in dataSet.ElementExAttributes.Columns)
						{
							resColsPlus.Add(new CResultColumn(item, DALDataReader
								.PrepareColumnAlias(item, dataSet.ElementExAttributes)));
						}
						joins.Add(new CJoinCriteria(dataSet.Elements.ElementIdColumn,
							dataSet.ElementExAttributes.ElementIdColumn, SSJoinType.LeftOuter));
					}

					MergeRequestParameters(extDataSet == null ? dataSet : null,
						extResultColumns,
						extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, resCols,
						joins, conds, orderedCols, aggregates, groupping);

					// Text-search conditions see resColsPlus, so with text search on they can
					// refer to attribute columns; they are appended to conds.
					AppendTextSearchParameters(filterItems,
						new ColumnNameFromTextSearchFieldDelegate(GetColumnNameForTextSearchField),
						resColsPlus, conds);
					AppendFilterItems(filterItems, resCols, conds);

					// Klauzula ORDER BY
					CDALRequest request = new CDALRequest(null, null,
						readAttributes ? resColsPlus : resCols,
						joins, conds, orderedCols, aggregates, groupping, null,
						distinct ? ResultSetModifiers.DataReader | ResultSetModifiers.Distinct : ResultSetModifiers.DataReader);
					// A limit of 0 or less, such as the -1 passed by GetElements, leaves
					// RowsToRetrieve unset.
					if (maxRowsCount > 0) request.RowsToRetrieve = maxRowsCount;

					IDALResult dalResult = DALFExec.ExecuteCmd(request);
					if (res.Check(dalResult))
					{
						dr = dalResult.DataReader;
					}
				}
				catch (Exception e)
				{
					res.Add(e);
				}
				return res;
			}
			/// <summary>
			/// Pobiera przedmioty wskazanego rodzaju i tworzy IEnumerable przedmiotów
			/// </summary>
			/// <param name="elements">Wynik pobrania</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static private IResult _GetElements(out DREnumerable<CElement> elements, int maxCount,
				IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions,
				IEnumerable<IOrderedCol> extOrderedCols)
			{
				// elements is non-null only when the read succeeded and produced a reader.
				DALDataReader dr;
				var res = _GetElementsReader(null, out dr, null, extJoins, extConditions, extOrderedCols, null, null, maxCount, false, false, new FilterItems());
				if (res.Success && dr != null)
				{
					elements = new DREnumerable<CElement>(dr);
					return res;
				}
				else
				{
					elements = null;
					return res;
				}
			}
			/// <summary>
			/// Pobiera przedmioty wskazanego rodzaju i tworzy IEnumerable przedmiotów
			/// </summary>
			/// <param name="elements">Wynik pobrania</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static private IResult _GetElements(out DREnumerable<CElement> elements,
				params ICondition[] extConditions) =>
				_GetElements(out elements, -1, null, extConditions, null);

			/// <summary>
			/// Pobiera przedmioty wskazanego rodzaju i tworzy IEnumerable przedmiotów
			/// </summary>
			/// <param name="elementKindId">Guid lub Id Rodzaju Przedmiotów</param>
			/// <param name="elements">Wynikowe IEnumerable Elementów</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static public IResult GetElements(IIdentifier elementKindId, out DREnumerable<CElement> elements) =>
				GetElements(elementKindId, false, DREnumerable<CElement>.DefaultBufferSize, out elements);
			/// <summary>
			/// Pobiera wskazane elementy i tworzy IEnumerable elementów
			/// </summary>
			/// <param name="elementKindId">Guid lub Id Rodzaju Przedmiotów</param>
			/// <param name="readAttributes">Czy odczytywać rozszerzone atrybuty</param>
			/// <param name="elements">Wynikowe IEnumerable Elementów</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static public IResult GetElements(IIdentifier elementKindId, bool readAttributes,
				out DREnumerable<CElement> elements) =>
				GetElements(elementKindId, readAttributes, DREnumerable<CElement>.DefaultBufferSize,
					out elements);
			/// <summary>
			/// Pobiera wskazane elementy i tworzy IEnumerable elementów
			/// </summary>
			/// <param name="elementKindId">Guid lub Id Rodzaju Przedmiotów</param>
			/// <param name="readAttributes">Czy odczytywać rozszerzone atrybuty</param>
			/// <param name="elements">Wynikowe IEnumerable Elementów</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static public IResult GetElements(IIdentifier elementKindId, bool readAttributes,
				int largeCollectionStep, out DREnumerable<CElement> elements)
			{
				// elements stays null on every failure path.
				elements = null;

				// Sprawdzamy parametry
				CResult result = EVRIVIKParamsValidator.Validate(Resources.GettingElementsOfKind,
					new CParamValidator(nameof(elementKindId), elementKindId, null, CIdentifier.Empty)
				);
				// Validation failure returns before Initialize or any database work.
				if (!result.Success)
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementsOfKind));
					return result;
				}
				// Inicjalizujemy strukturę
				result.Check(Initialize());
				// A failed Initialize ends the call with an operation error naming
				// FELEMENTS_INITIALIZE.
				if (result.Error)
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementsOfKind,
						Resources.FELEMENTS_INITIALIZE));
					return result;
				}

				DataSetStruct dataSet = new DataSetStruct();

				List<ICondition> conds = new List<ICondition>();
				// A null or empty identifier adds no condition, so elements of all kinds are read.
				// Otherwise the condition gets both the kind Id column and the kind Guid column.
				if (!CIdentifier.IsNullOrEmpty(elementKindId))
					conds.Add(MakeIdentifierCondition(elementKindId,
						dataSet.ElementKinds.ElementKindIdColumn,
						dataSet.ElementKinds.GuidColumn));
				try
				{
                    // Reading runs under the application state lock, taken according to the
                    // FirmLoggedOn state.
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						DALDataReader dr = null;
						// -1 means no row limit, and no extra joins, ordering or filters are
						// given.
						result.Append(_GetElementsReader(null, out dr, null, null, conds, null, null, null,
							-1, readAttributes, false, new FilterItems() ));

						if (result.Success)
						{
							// When attributes are read, the enumerable is built with true and
							// largeCollectionStep, over a reader ordered by ElementId ascending.
							if (readAttributes)
							{
								elements = new DREnumerable<CElement>(dr, true, largeCollectionStep);
							}
							else
							{
								elements = new DREnumerable<CElement>(dr);
							}
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementsOfKind));
				}
				return result;
			}

			/// <summary>
			/// Zapisuje następującej edycji Samodzielny lub Składnik (ten z obiektu)
			/// </summary>
			/// <param name="iElement">Przedmiot</param>
			/// <returns>Wartość określająca czy metoda została zakończona bez błędów</returns>
			static public IResult SaveElement(IElement iElement)
			{
				CResult result;

				// Sprawdzamy parametry
				result = EVRIVIKParamsValidator.Validate(Resources.SaveElement,
					new CParamValidator(nameof(iElement), iElement)
				);

				// The null check has to come first, because the next validation reads properties
				// of iElement.
				if (result.Error)
				{
					return result;
				}

				// Sprawdzamy parametry
				result = EVRIVIKParamsValidator.Validate(Resources.SaveElement,
					new CParamValidator("iElement.Title", iElement.Title),
					new CParamValidator("iElement.AccountNo", iElement.AccountNo),
					new CParamValidator("iElement.Description", iElement.Description),
					new CParamValidator("iElement.ElementKind", iElement.ElementKind, null, CIdentifier.Empty));

				// Title, AccountNo, Description and ElementKind are checked only after iElement
				// itself passes.
				if (result.Error)
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.SaveElement));
					return result;
				}

				// Inicjalizujemy strukturę
				result.Check(Initialize());
				if (result.Error)
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElement,
						Resources.FELEMENTS_INITIALIZE));
					return result;
				}

				try
				{
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						// The element is marked as fully read before it is handed to _SaveElement.
						if (!iElement.CompleteRead)
						{
							iElement.CompleteRead = true;
						}
						result.Add(_SaveElement(iElement));
						// result converts to a boolean success flag here.
						if (result)
						{
							// A newly added element saved in a CommonData session while no
							// replication is running returns with DataState still Added. In every
							// other successful case it becomes Unchanged.
							if (iElement.DataState == DataState.Added &&
                                FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData &&
								!ReplicationScope.ReplicationInProgress)
							{
								return result;
							}
							iElement.DataState = DataState.Unchanged;
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.SaveElement));
				}
				return result;
			}

			/// <summary>
			/// Nadaje nowy sensowny Identyfikator Biznesowy/numer pozycji przedmiotowi
			/// wskazywanemu thisElement
			/// </summary>
			/// <param name="elementId">Identyfikator Przedmiotu</param>
			/// <param name="GeneratedAccountno">Nadany numer</param>
			/// <returns></returns>
			static public IResult GenerateValidAccountNo(IIdentifier elementId, out string GeneratedAccountno)
			{
				// Callers get an empty string on every failure path.
				GeneratedAccountno = string.Empty;
				CResult result = EVRIVIKParamsValidator.Validate(Resources.FElements_GenerateValidAccountNo,
					new CParamValidator(nameof(elementId), elementId));
				// Sprawdzamy parametry
				if (result.Error)
				{
					return result;
				}

				result.Check(Initialize());
				if (result.Error)
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.FElements_GenerateValidAccountNo,
						Resources.FELEMENTS_INITIALIZE));
					return result;
				}
				try
				{
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						IElement element;
						result.Add(GetElement(elementId, out element));
						// A lookup that succeeds but carries ElementNotFoundWarning is turned into
						// an error, so the missing element is never saved.
						if (result.Success && result.HasWarnings(true, typeof(ElementNotFoundWarning)))
						{
							result.Add(new ElementNotFoundException(elementId));
						}

						if (!result.Success)
						{
							return result;
						}
						int i;
						// An AccountNo that parses as a positive integer, for example "15", counts
						// as an existing position and stops with ElementHasValidPositionException.
						// Values such as "0", "-3" or "A-12" go on to the save.
						if (int.TryParse(element.AccountNo, out i))
						{
							if (i > 0)
							{
								result.Add(new ElementHasValidPositionException(elementId));
								return result;
							}
						}

						// AccountNo is set to a fixed marker string before the save.
						element.AccountNo = "COMDA#GENERATEVALIDACCOUNTNO2008";
						result.Add(_SaveElement(element));
						if (!result)
						{
							return result;
						}

						// Returns whatever AccountNo the element holds once _SaveElement has
						// succeeded.
						GeneratedAccountno = element.AccountNo;
					}
				}
				catch (Exception e)
				{
					result.Add(e);
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.FElements_GenerateValidAccountNo));
				}
				return result;
			}

			static public IResult ChangeAccountNo(IIdentifier elementId, string accountNo)
			{
				CResult result = EVRIVIKParamsValidator.Validate(Resources.FElements_ChangeAccountNo,
					new CParamValidator(nameof(elementId), elementId),
					new CParamValidator(nameof(accountNo), accountNo));
				// The short-circuit runs Initialize only if validation passed. Both failures get
				// the same RUI_OPER_ERROR info.
				if (!result || !result.Check(Initialize()))
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.FElements_ChangeAccountNo,
						Resources.FELEMENTS_INITIALIZE));
					return result;
				}
				try
				{
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					{
						// Pobranie przedmiotu
						IElement element;
						result.Add(GetElement(elementId, out element));
						// As in GenerateValidAccountNo, a not-found warning becomes an error
						// before anything is changed.
						if (result.Success && result.HasWarnings(true, typeof(ElementNotFoundWarning)))
						{
							result.Add(new ElementNotFoundException(elementId));
						}
						if (!result.Success)
						{
							return result;
						}

						int i;
						// Three cases. accountNo "42" gives the update marker followed by "42",
						// with Position 42. accountNo "0" or "X1" with current AccountNo "17"
						// gives the reset marker with Position 17. When neither value is numeric,
						// accountNo is stored as given.
						if (int.TryParse(accountNo, out i) && i > 0)
						{
							element.AccountNo = "COMDA#UPDATEVALIDACCOUNTNO2008#" + accountNo;
							element.Position = i;
						}
						else if (int.TryParse(element.AccountNo, out i))
						{
							element.AccountNo = "COMDA#RESETVALIDACCOUNTNO2008";
							element.Position = i;
						}
						else
						{
							element.AccountNo = accountNo;
						}

						// result.Add returns a value usable as a success flag, so a failed save
						// returns at once with its errors.
						if (!result.Add(_SaveElement(element)))
						{
							return result;
						}
					}
				}
				catch (Exception e)
				{
					result.Add(e);
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.FElements_ChangeAccountNo));
				}
				return result;
			}
       
			/// <summary>
			/// Przygotowuje CompliedCriteria dla tego obiektu
			/// </summary>
			/// <param name="compliedCriteria"></param>
			/// <returns></returns>
			[Obsolete("Proszę używać metody GetCompliedCriteria()")]
			[ObsoleteFrom("13.0.0.0")]
			static public IResult PrepareCompiledCriteria(IElement element,
				out CompliedCriteria compliedCriteria) =>
				GetCompliedCriteria(element, out compliedCriteria);

			/// <summary>
			/// Przygotowuje CompliedCriteria dla tego obiektu
			/// </summary>
			/// <param name="compliedCriteria"></param>
			/// <returns></returns>
			static public IResult GetCompliedCriteria(IElement element,
				out CompliedCriteria compliedCriteria)
			{
				// compliedCriteria stays null unless _GetCompliedCriteria sets it.
				compliedCriteria = null;

				// Sprawdzamy parametry
				CResult result = EVRIVIKParamsValidator.Validate(Resources.FElements_GetCompliedCriteria,
					new CParamValidator(nameof(element), element)
				);
				// Validation failure returns before Initialize.
				if (result.Error)
				{
					return result;
				}

				// inicjalizujemy strukturę 
				result.Check(Initialize());
				if (result.Error)
				{
					result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.FElements_GetCompliedCriteria,
						Resources.FELEMENTS_INITIALIZE));
					return result;
				}
				try
				{
                    // The helper's result is returned directly, so it does not carry entries from
                    // the earlier validation result.
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
						return _GetCompliedCriteria(element, out compliedCriteria);
				}
				catch (Exception e)
				{
					// On an exception a new CResult is returned, and the earlier result object is
					// not returned.
					return new CResult(Resources.FElements_GetCompliedCriteria, e);
				}
			}

			#endregion Getters
		}
	}
}
