using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Contractors
{
	/// <summary>
	/// Zbiór funkcji umożliwiających operację na kontrahentach.
	/// </summary>
	public static partial class FContractors
	{

		#region Pobieranie listy kontrahentów

		/// <summary>
		/// Funkcja pozwala uzyskać uchwyt do wyniku zapytania o listę wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="dataReader">Reader do ktorego będą pobrane wyniki zapytania.</param>
		/// <param name="maxRowsCount">Maksymalna ilość wierszy np w podglądzie na liscie.</param>
		/// <param name="extResultColumns">Kolekcja zewnętrznych 'output' parametrów zapytania.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="extOrderedCols">Kolekcja kolumn uporządkowania wyniku.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsReaderWithGUK(out DALDataReader dataReader, int maxRowsCount,
			IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols)
		{
			// Each shorter overload forwards with the remaining arguments null, so omitted parts
			// add nothing to the query.
			return GetContractorsReaderWithGUK(out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, null);
		}

		/// <summary>
		/// Funkcja pozwala uzyskać uchwyt do wyniku zapytania o listę wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="dataReader">Reader do ktorego będą pobrane wyniki zapytania.</param>
		/// <param name="maxRowsCount">Maksymalna ilość wierszy np w podglądzie na liscie.</param>
		/// <param name="extResultColumns">Kolekcja zewnętrznych 'output' parametrów zapytania.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="extOrderedCols">Kolekcja kolumn uporządkowania wyniku.</param>
		/// <param name="extAggregates">Lista wyrażeń agregujących wyniki zapytania.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsReaderWithGUK(out DALDataReader dataReader, int maxRowsCount,
			IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates)
		{
			return GetContractorsReaderWithGUK(out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, null);
		}

		/// <summary>
		/// Funkcja pozwala uzyskać uchwyt do wyniku zapytania o listę wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="dataReader">Reader do ktorego będą pobrane wyniki zapytania.</param>
		/// <param name="maxRowsCount">Maksymalna ilość wierszy np w podglądzie na liscie.</param>
		/// <param name="extResultColumns">Kolekcja zewnętrznych 'output' parametrów zapytania.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="extOrderedCols">Kolekcja kolumn uporządkowania wyniku.</param>
		/// <param name="extAggregates">Lista wyrażeń agregujących wyniki zapytania.</param>
		/// <param name="extGroupping">Lista kolumn do grupowania.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsReaderWithGUK(out DALDataReader dataReader, int maxRowsCount,
			IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping)
		{
			return GetContractorsReaderWithGUK(out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, null);
		}

		/// <summary>
		/// Funkcja pozwala uzyskać uchwyt do wyniku zapytania o listę wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="dataReader">Reader do ktorego będą pobrane wyniki zapytania.</param>
		/// <param name="maxRowsCount">Maksymalna ilość wierszy np w podglądzie na liscie.</param>
		/// <param name="extResultColumns">Kolekcja zewnętrznych 'output' parametrów zapytania.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="extOrderedCols">Kolekcja kolumn uporządkowania wyniku.</param>
		/// <param name="extAggregates">Lista wyrażeń agregujących wyniki zapytania.</param>
		/// <param name="extGroupping">Lista kolumn do grupowania.</param>
		/// <param name="filterItems">Sparsowany tekst z pasku szybkiego wyszukiwania.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsReaderWithGUK(out DALDataReader dataReader, int maxRowsCount,
			IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems)
		{
			// A null dataset makes _GetContractorsReader build a fresh DSSubjects for this call.
			return GetContractorsReaderWithGUK(null, out dataReader, maxRowsCount, extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, filterItems);
		}

		/// <summary>
		/// Funkcja pozwala uzyskać uchwyt do wyniku zapytania o listę wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="extDataSet">Data set odwzorowujący strukturę tabel.</param>
		/// <param name="dataReader">Reader do ktorego będą pobrane wyniki zapytania.</param>
		/// <param name="maxRowsCount">Maksymalna ilość wierszy np w podglądzie na liscie.</param>
		/// <param name="extResultColumns">Kolekcja zewnętrznych 'output' parametrów zapytania.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="extOrderedCols">Kolekcja kolumn uporządkowania wyniku.</param>
		/// <param name="extAggregates">Lista wyrażeń agregujących wyniki zapytania.</param>
		/// <param name="extGroupping">Lista kolumn do grupowania.</param>
		/// <param name="filterItems">Sparsowany tekst z pasku szybkiego wyszukiwania.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsReaderWithGUK(DSSubjects extDataSet, out DALDataReader dataReader, int maxRowsCount,
			IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems)
		{
			// The out reader is set before validation so every early return leaves it defined.
			dataReader = null;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsReader);

			// Initialize is checked together with validation, and any error returns before the
			// state lock is taken.
			res.Check(Initialize());

			if (res.Error)
				return res;

			try
			{
				// The whole query runs inside the state lock scope. The using block releases it
				// even when the query throws.
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					res.Check(_GetContractorsReader(extDataSet, out dataReader, maxRowsCount,
						extResultColumns, extJoins, extConditions, extOrderedCols, extAggregates, extGroupping, filterItems, true));
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		}

		private static IResult _GetContractorsReader(DSSubjects extDataSet, out DALDataReader dataReader, int maxRowsCount, IEnumerable<IResultColumn> extResultColumns, IEnumerable<IJoinCriteria> extJoins, IEnumerable<ICondition> extConditions, IEnumerable<IOrderedCol> extOrderedCols, IEnumerable<IAggregate> extAggregates, IEnumerable<IGrouppingColumn> extGroupping, FilterItems filterItems, bool useGukInViews)
		{
			dataReader = null;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsReader);
			try
			{
				DSSubjects ds = extDataSet ?? new DSSubjects();
				List<IResultColumn> resCols = CDALRequest.GetResCols(ds.Contractors
					, ds.Elements
					, ds.Persons
					, ds.BankingInfos
					, ds.Contacts
					, ds.PostOfficeAddresses
					, ds.TeleItContacts
					);

				foreach (IResultColumn rc in resCols)
				{
					if (rc.Table.TableName == ds.Contractors.TableName)
					{
						// Contractor columns keep their bare column name as alias. Every other
						// table gets a table-name prefix so equal column names from different
						// tables do not clash in the result.
						rc.Alias = rc.Column.ColumnName;
					}
					else if (rc.Table.TableName == ds.TeleItContacts.TableName
						|| rc.Table.TableName == ds.PostOfficeAddresses.TableName)
					{
						// Address and tele-IT columns are reached through Contacts, so their alias
						// carries the contacts table name first, as <contacts>_<table>_<column>.
						rc.Alias = ds.Contacts.TableName + "_" + rc.Table.TableName + "_" + rc.Column.ColumnName;
					}
					else
					{
						rc.Alias = rc.Table.TableName + "_" + rc.Column.ColumnName;
					}
				}
				List<IJoinCriteria> joins = GetContractorsJoins(ds);

				//Dodanie kolumn z Elementów
				// Musi inaczej aliasować, w przeciwnym razie mamy rezultat zapytania na dwóch kolumnach 'element_id'.
				var dtElements = new DSSubjects.ElementsDataTable();
				List<IResultColumn> resElementCols = CDALRequest.GetResCols(dtElements);

				foreach (IResultColumn dr in resElementCols)
				{
					// Aliases here take the form <persons table>_<elements table>_<column>. This
					// keeps them apart from the contractor-unit columns, which use <elements
					// table>_<column>.
					dr.Alias = ds.Persons.TableName
						+ "_"
						+ dr.Table.TableName
						+ "_"
						+ dr.Column.ColumnName;
				}

				// W widoku z pracownikami ('dbo_persos')jest uwzględniona jednostka.
				resCols.AddRange(resElementCols);
				// This is a left join, so a main employee without a main unit, or a contractor
				// without a main employee, still yields a row.
				joins.Add(new CJoinCriteria(ds.Persons.MainElementColumn
					, dtElements.GuidColumn
					, SSJoinType.LeftOuter));

				List<ICondition> conditions = new List<ICondition>();
				List<IOrderedCol> orderedCols = new List<IOrderedCol>();
				List<IAggregate> aggregates = new List<IAggregate>();
				List<IGrouppingColumn> groupping = new List<IGrouppingColumn>();

				// A caller-supplied dataset is passed as null here and only a locally created one
				// is handed over, so the two cases reach the merge differently even when their
				// tables match.
				DALMaker.MergeRequestParameters(extDataSet != null ? null : ds
					, extResultColumns
					, extJoins
					, extConditions
					, extOrderedCols
					, extAggregates
					, extGroupping
					, resCols
					, joins
					, conditions
					, orderedCols
					, aggregates
					, groupping
					);

				// This runs after the merge, so joins whose child table is the GUK view are
				// dropped even when they came from the caller's extJoins. The public reader passes
				// true and keeps them.
				if (!useGukInViews)
					joins = joins?.Where(x => x.ChildTable.TableName != ds.GukView.TableName).ToList();

				DALMaker.AppendTextSearchParameters(filterItems, GetColumnNameForTextSearchField,
												   resCols, conditions);

				CDALRequest extCmd = new CDALRequest(
					null,
					null,
					resCols,
					joins,
					conditions,
					orderedCols,
					aggregates,
					groupping,
					null,
					ResultSetModifiers.Distinct
				);

				// Zero or a negative value puts no row limit on the request; _GetContractor passes
				// -1 for this reason.
				if (maxRowsCount > 0)
				{
					extCmd.RowsToRetrieve = maxRowsCount;
				}

				// Wykonanie akcji.
				IDALResult dalRes = DALFExec.ExecuteCmd(extCmd);

				res.Check(dalRes);

				// The reader is handed to the caller, who must dispose it. It stays null when an
				// exception is thrown before this point.
				dataReader = dalRes.DataReader;
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		}

		/// <summary>
		/// Tworzy zestaw złącz tabel wykorzystywany podczas pobierania listy lub ilości kontrahentów.
		/// </summary>
		/// <param name="ds">Data set odwzorowujący strukturę tabel.</param>
		public static List<IJoinCriteria> GetContractorsJoins(DSSubjects ds)
		{
			// Only the unit join is inner, so contractors without a matching main element are left
			// out of lists and counts. The other joins are left joins and keep the contractor with
			// null columns when the related row is absent.
			return new List<IJoinCriteria>
			{
				// połączenie kontrahenta z elementem
				new CJoinCriteria(ds.Contractors.MainElementColumn
					, ds.Elements.GuidColumn
					, SSJoinType.LeftInner),
				// połączenie kontrahenta z głównym pracownikiem
				new CJoinCriteria(ds.Contractors.MainPersonColumn
					, ds.Persons.GuidColumn
					, SSJoinType.LeftOuter),
				// połączenie kontrahenta z kontem bankowym
				new CJoinCriteria(ds.Contractors.BankingInfoGuidColumn
					, ds.BankingInfos.GuidColumn
					, SSJoinType.LeftOuter),
				// połączenie kontrahenta z informacjami kontaktowymi
				new CJoinCriteria(ds.Contractors.ContactGuidColumn
					, ds.Contacts.GuidColumn
					, SSJoinType.LeftOuter),
				// połączenie kontaktu z pocztowym adresem
				new CJoinCriteria(ds.Contacts.MainPostOfficeAddressColumn
					, ds.PostOfficeAddresses.GuidColumn
					, SSJoinType.LeftOuter),
				// połączenie kontaktu z informacjami kontaktowymi
				new CJoinCriteria(ds.Contacts.MainTeleITContactColumn
					, ds.TeleItContacts.GuidColumn
					, SSJoinType.LeftOuter),
			};
		}

		/// <summary>
		/// Funkcja pozwala uzyskać ilość wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="count">Ilość kontrahentów.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsCount(out int count, IEnumerable<IJoinCriteria> extJoins,
			IEnumerable<ICondition> extConditions)
		{
			return GetContractorsCount(null, out count, extJoins, extConditions, null);
		}

		/// <summary>
		/// Funkcja pozwala uzyskać ilość wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="extDataSet">Data set odwzorowujący strukturę tabel.</param>
		/// <param name="count">Ilość kontrahentów.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="filterItems">Filtr tekstowy.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsCount(DSSubjects extDataSet, out int count, IEnumerable<IJoinCriteria> extJoins,
			IEnumerable<ICondition> extConditions, FilterItems filterItems)
		{
			count = -1;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsCount);

			// Validation and Initialize must both succeed before the lock is taken; otherwise
			// their result is returned unchanged.
			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					// The plain count passes false, so GUK view joins are removed.
					// GetContractorsCountWithGUK passes true.
					res.Check(_GetContractorsCount(extDataSet, out count, extJoins, extConditions, filterItems, false));
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		}

		/// <summary>
		/// Funkcja pozwala uzyskać ilość wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="count">Ilość kontrahentów.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsCountWithGUK(out int count, IEnumerable<IJoinCriteria> extJoins,
			IEnumerable<ICondition> extConditions)
		{
			return GetContractorsCountWithGUK(null, out count, extJoins, extConditions, null);
		}

		/// <summary>
		/// Funkcja pozwala uzyskać ilość wszystkich zdefiniowanych w bazie kontrahentów.
		/// </summary>
		/// <param name="extDataSet">Data set odwzorowujący strukturę tabel.</param>
		/// <param name="count">Ilość kontrahentów.</param>
		/// <param name="extJoins">Kolekcja dodatkowych warunków złączania.</param>
		/// <param name="extConditions">Kolekcja warunków ograniczających zwracaną ilość rekordów.</param>
		/// <param name="filterItems">Filtr tekstowy.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractorsCountWithGUK(DSSubjects extDataSet, out int count, IEnumerable<IJoinCriteria> extJoins,
			IEnumerable<ICondition> extConditions, FilterItems filterItems)
		{
			count = -1;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsCount);

			if (!res || !res.Check(Initialize()))
				return res;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					res.Check(_GetContractorsCount(extDataSet, out count, extJoins, extConditions, filterItems, true));
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		}

		private static IResult _GetContractorsCount(DSSubjects extDataSet, out int count, IEnumerable<IJoinCriteria> extJoins,
			IEnumerable<ICondition> extConditions, FilterItems filterItems, bool useGukInViews)
		{
			// A count of -1 means no value was read; it stays that way on every failure path.
			count = -1;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractorsCount);
			try
			{
				DSSubjects ds = extDataSet ?? new DSSubjects();
				List<IResultColumn> resCols = CDALRequest.GetResCols(ds.Contractors
					, ds.Elements
					, ds.Persons
					, ds.BankingInfos
					, ds.Contacts
					, ds.PostOfficeAddresses
					, ds.TeleItContacts
					);

				foreach (IResultColumn rc in resCols)
				{
					if (rc.Table.TableName == ds.Contractors.TableName)
					{
						rc.Alias = rc.Column.ColumnName;
					}
					else if (rc.Table.TableName == ds.TeleItContacts.TableName
						|| rc.Table.TableName == ds.PostOfficeAddresses.TableName)
					{
						rc.Alias = ds.Contacts.TableName + "_" + rc.Table.TableName + "_" + rc.Column.ColumnName;
					}
					else
					{
						rc.Alias = rc.Table.TableName + "_" + rc.Column.ColumnName;
					}
				}
				List<IJoinCriteria> joins = GetContractorsJoins(ds);

				List<ICondition> conditions = new List<ICondition>();

				DALMaker.MergeRequestParameters(extDataSet != null ? null : ds
					, null
					, extJoins
					, extConditions
					, null
					, null
					, null
					, null
					, joins
					, conditions
					, null
					, null
					, null
					);

				if (!useGukInViews)
					joins = joins?.Where(x => x.ChildTable.TableName != ds.GukView.TableName).ToList();

				DALMaker.AppendTextSearchParameters(filterItems, GetColumnNameForTextSearchField,
												   resCols, conditions);

				// Wystarczy pokazanie jednego pola na wyniku od countu jako e, i tak liczy wszystkie kolumny
				resCols = null;
				// The Id column is counted with DistinctRows over the same joins and conditions as
				// the list. The count therefore follows the same filters as the reader.
				DataColumn counterColumn = ds.Contractors.IdColumn;
				IAggregate[] aggregations = new IAggregate[]{new CAggregate(counterColumn, AggregateType.count)};

				IDALResult dalRes = DALFExec.ExecuteCmd(new CDALRequest(
					null,
					null,
					new IResultColumn[] { new CResultColumn(counterColumn) },
					joins,
					conditions,
					null,
					aggregations,
					null,
					ResultSetModifiers.Distinct
				));

				if (!res.Check(dalRes))
					return res;

				// The reader is disposed here because the count path owns it, unlike the list
				// path.
				using (DALDataReader dr = dalRes.DataReader)
				{
					if (dr.Read())
					{
						// The count is read from the first column of the first row. An empty
						// result is reported as an error and leaves count at -1.
						count = dr.GetInt32(0);
					}
					else
					{
						res.Add(new ContractorsException(FContractorsResource.GetContractorsError));
					}
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}

			return res;
		}

		#endregion

		#region Operacje specyficzne dla kontrahentów

		#region Pobranie danych kontrahenta

		/// <summary>
		/// Funkcja zwraca kontrahenta na podstawie przekazanego identyfikatora.
		/// </summary>
		/// <param name="contractorId">Identyfikator kontrahenta.</param>
		/// <param name="contractor">Kontrahent.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractor(IIdentifier contractorId, out IIdentifiable contractor)
		{
			contractor = null;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractor,
				new CParamValidator(
					"contractorId"
					, contractorId
					, null
					, CIdentifier.Empty
					)
			);

			// On failed parameter validation, the validation info is added and nothing is queried;
			// Initialize is not called.
			if (!res)
			{
				res.AddInfo(FContractorsResource.STCParamsValidationError);
				return res;
			}

			if (!res.Check(Initialize()))
				return res;
			try
			{
				// This overload reads through the IContractor path without GUK joins and exposes
				// the result as IIdentifiable.
				res.Check(_GetContractor(contractorId, out IContractor con, false));

				contractor = con;
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		/// <summary>
		/// The table is filled by the request itself, and the DAL result is returned as is without
		/// extra checks.
		/// </summary>
		private static IResult _GetContractor(IIdentifier idContractor, out DSSubjects.ContractorsDataTable dtContractors)
		{
			dtContractors = new DSSubjects.ContractorsDataTable();

			IDALResult dalres = DALFExec.ExecuteCmd(
				new CDALRequest(
					dtContractors
					, new ICondition[] { DALMaker.MakeIdentifierCondition(idContractor, dtContractors.IdColumn, dtContractors.GuidColumn) }
				)
			);

			return dalres;

		}

		/// <summary>
		/// Funkcja zwraca kontrahenta na podstawie przekazanego identyfikatora.
		/// </summary>
		/// <param name="contractorId">Identyfikator kontrahenta.</param>
		/// <param name="contractor">Kontrahent.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult GetContractor(IIdentifier contractorId, out IContractor contractor)
		{
			contractor = null;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractor,
				new CParamValidator(
					"contractorId"
					, contractorId
					, null
					, CIdentifier.Empty
					)
			);

			if (!res)
			{
				res.AddInfo(FContractorsResource.STCParamsValidationError);
				return res;
			}

			if (!res.Check(Initialize()))
				return res;
			try
			{
				res.Check(_GetContractor(contractorId, out contractor, false));
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			return res;
		}

		private static IResult _GetContractor(IIdentifier contractorId, out IContractor contractor, bool useGukInViews)
		{
			contractor = null;
			CResult res = EVRIVIKParamsValidator.Validate(FContractorsResource.GetContractor,
				new CParamValidator(
					"contractorId"
					, contractorId
					, null
					, CIdentifier.Empty
					)
			);



			try
			{
				DALDataReader dr = null;
				var dt = new DSSubjects.ContractorsDataTable();
				// The condition is built on the Id and Guid columns, so the identifier can match
				// either one.
				ICondition[] conditions = new ICondition[] { DALMaker.MakeIdentifierCondition(contractorId, dt.IdColumn, dt.GuidColumn) };


				// The GUK flag is passed through, with no row limit and only the identifier
				// condition.
				res.Check(_GetContractorsReader(null, out dr, -1, null, null, conditions, null, null, null, null, useGukInViews));
				if (!res.Success)
					return res;
				int i = 0;
				CContractor tempContractor = null;
				using (dr)
				{
					// Each row replaces the previous object, so if several rows come back, the
					// last one read is returned.
					while (dr.Read())
					{
						tempContractor = new CContractor();
						tempContractor.Read(dr, new Dictionary<string, string>());
						i++;
					}
				}

				contractor = tempContractor;
				// No row produces a ContractorNotFoundWarning rather than an exception, with its
				// message also added as info.
				if (contractor == null)
				{
					ContractorNotFoundWarning w = new ContractorNotFoundWarning(contractorId);
					res.Add(w);
					res.AddInfo(w.Message);
				}
			}
			catch (Exception e)
			{
				res.Add(e);
			}
			// Read-error info is appended only when an error was recorded, including errors from
			// the reader call.
			if (res.Error)
				res.AddInfo(FContractorsResource.ContractorReadError);
			return res;

		}
		#endregion

		/// <summary>
		/// Tworzy nowy obiekt domenowy reprezentujący kontrahenta.
		/// </summary>
		/// <param name="ic">Nowy obiekt kontrahenta.</param>
		/// <returns>Rezultat operacji.</returns>
		public static IResult NewContractor(out IContractor ic)
		{
			ic = null;

			// Initialize runs before parameter validation. Its failure is returned directly, while
			// later errors go into the validation result.
			IResult res = Initialize();
			if (res.Error)
				return res;

			CResult cres = EVRIVIKParamsValidator.Validate(FContractorsResource.AddContractor);

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
				{
					// The new contractor is created in memory only; nothing is written to the
					// database here.
					ic = new CContractor();
				}
			}
			catch (Exception e)
			{
				cres.Add(e);
			}

			return cres;
		}
		#endregion
	}
}
