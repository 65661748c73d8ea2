using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using static Lorvomex.Common.StructTree.Struct.DataSetStruct;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Metody tworzenia powiązań między elementami
	/// </summary>
	public static partial class FRelations
	{
		/// <summary>
		/// Tworzy relację danego typu między pierwszym elementem a pewną listą elementów
		/// </summary>
		/// <param name="relationTypeId">Typ tworzonej relacji (musi mieć wartość potrzebną do relacji z <paramref name="ElementId2s"/>)</param>
		/// <param name="ElementId1">Pierwszy element relacji (musi mieć wartość potrzebną do relacji z <paramref name="ElementId1"/>)</param>
		/// <param name="ElementId2s">Drugie elementy relacji (muszą mieć wartości potrzebne do relacji z <paramref name="ElementId1"/>)</param>
		/// <param name="relations">Odczytane powiązania</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult AddRelations(IIdentifier relationTypeId, IIdentifier ElementId1,
				IEnumerable<IIdentifier> ElementId2s, out IList<IElementRelations> relations) {
			// relations is cleared first, so every early return leaves it null.
			relations = null;

			//Walidacja parametrów:
			CResult res = EVRIVIKParamsValidator.Validate(Resources.FRelations_AddRelations,
										 new CParamValidator("relationTypeId", relationTypeId),
										 new CParamValidator("ElementId1", ElementId1),
										 new CParamValidator("ElementId2s", ElementId2s)
									 );
			if(!res.Success) {
				res.AddInfo("Nie można usunąć wszystkich relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			// --- Data check ---

			//Weryfikacja czy typu relacji można modyfikować:
			res.Add(CanChangeTypeRelation(relationTypeId, DataChangeType.Add));
			if(!res.Success){
				return res;
			}

			//Właściwa: Tworzenie relacji pomiędzy elementami
			try {
				// The rows are built and saved while holding the lock that AcquireStateLockIf
				// returns when the application is in the FirmLoggedOn state. It is released when
				// the using block ends, including when CreateRelationException is thrown.
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
					//Zakładam wartości krytyczne bazodanowe, powinny być zakładane w innej metodzie
					DataSetStruct.ElementRelationsDataTable dt = new DataSetStruct.ElementRelationsDataTable();

					// Each target element gets exactly one row. Duplicates in ElementId2s produce
					// duplicate rows, each with its own Guid. An empty sequence gives an empty
					// table, and then an empty relations list if the save succeeds.
					foreach(IIdentifier item in ElementId2s) {
						ElementRelationsRow createRow = dt.NewElementRelationsRow();

						//Przypisywanie właściwości do elementu
						createRow.ElementGuid1 = ElementId1.GuidId;
						createRow.ElementGuid2 = item.GuidId;
						// New relations are always created open-ended: valid from
						// EVRIVIKDateTime.MinValue to EVRIVIKDateTime.MaxValue, with empty tag values.
						createRow.DataDo = EVRIVIKDateTime.MaxValue;
						createRow.DataOd = EVRIVIKDateTime.MinValue;
						// The relation's unique identifier is assigned on the client, before the
						// save, rather than read back from the database.
						createRow.Guid = Guid.NewGuid();
						// Only the integer part of the type identifier is stored here, while the
						// elements are linked by their Guid parts.
						createRow.RelationTypeId = relationTypeId.IntId;
						createRow.TagStringValue = String.Empty;
						createRow.TagOriginalCLRType = String.Empty;

						//Dodawanie elementu do datatable:
						dt.Rows.Add(createRow);
					}

					//Zapisywanie zmian do bazy danych:
					res.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", dt));
					// A failed save is turned into CreateRelationException, which the catch below
					// records in res. As a result, relations stays null whenever the save did not
					// succeed.
					if(res.Error) { // Powinno być udane ponieważ zaznaczono już relacje do utworzenia
						throw new CreateRelationException();
					}

					//Tworzenie odpowiedzi składającej się z przesłanych relacji
					relations = new List<IElementRelations>();
					// The response is built from the same DataTable rows that were just saved, so
					// each returned relation carries the Guid generated in the loop above.
					foreach(ElementRelationsRow createdItem in dt) {
						relations.Add(new CElementRelations(createdItem));
					}
				}
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można utworzyć nowej relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Odczyt relacji z podanymi warunkami.
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="conditions"></param>
		/// <param name="joins"></param>
		/// <returns></returns>
		private static IResult _GetElementRelations(
			out DREnumerable<CElementRelations> dr,
			ICollection<IJoinCriteria> joins,
			ICollection<ICondition> conditions)
		{
			// This wrapper only swaps the parameter order: joins come first here, conditions come
			// first in the callee.
			return _GetElementRelationsReader(out dr, conditions, joins);
		}

		private static IResult _GetElementRelationsReader(
			out DREnumerable<CElementRelations> dr,
			ICollection<ICondition> conditions,
			ICollection<IJoinCriteria> joins)
		{
			dr = null;
			DALDataReader drr;
			// Passing -1 means no row limit, because the limit is applied only when maxRowsCount >
			// 0. Passing null means no extra result or order columns.
			IResult res = _GetElementRelationsReader(out drr, -1 /*max rows*/, null /*xtraresultcols*/, joins, conditions, null /*orderedcols*/);
			if (res.Success)
				dr = new DREnumerable<CElementRelations>(drr);
			return res;
		}

		private static IResult _GetElementRelationsReader(out DALDataReader dr, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> joins, IEnumerable<ICondition> conditions, IEnumerable<IOrderedCol> xtraOrderedCols)
		{
			dr = null;
			CResult res = new CResult(Resources.FRelations_GetElementRelationsReader);
			DataSetStruct ds = new DataSetStruct();

			//------joiny na poczatku ze wzgledu na referencje - zeby join wyszukiwal takze po referencjach!!!----
			List<IJoinCriteria> joinCriterias = new List<IJoinCriteria>();
			// Joins are re-bound to ds before the conditions. Conditions can then also match
			// columns that are reachable through those joins.
			if (joins != null)
			{
				IJoinCriteria[] joinColumns;
				DALMaker.ReferJoins(ds, joins, out joinColumns);
				joinCriterias.AddRange(joinColumns);
			}

			List<ICondition> conditionCols = new List<ICondition>();
			if (conditions != null)
			{
				ICondition[] conditionColumns;
				DALMaker.ReferConditionsColumns(ds, conditions, out conditionColumns);
				conditionCols.AddRange(conditionColumns);
			}

			// The result columns are always the full ElementRelations column set, and the query is
			// DISTINCT. Identical rows reached through several joins are therefore returned once.
			List<IResultColumn> resultCols = CDALRequest.GetResCols(ds.ElementRelations);

			IOrderedCol[] orderedColumns = null;
			if (xtraOrderedCols != null)
			{
				DALMaker.ReferOrderColumns(ds, xtraOrderedCols, out orderedColumns);
			}

			CDALRequest request = new CDALRequest(ds.ElementRelations, ds, resultCols, joinCriterias,
												  conditionCols,
												  orderedColumns, null, null,
												  ResultSetModifiers.Distinct
											   );


			// Zero or a negative value leaves RowsToRetrieve unset, so all matching rows are read.
			if (maxRowsCount > 0)
				request.RowsToRetrieve = maxRowsCount;

			IDALResult eRes = DALFExec.ExecuteCmd(request);
			res.Check(eRes);
			if (res.Success)
				dr = eRes.DataReader;
			return res;
		}

		/// <summary>
		/// Zwraca spis relacji danego elementu
		/// </summary>
		/// <param name="elementId">Identyfikator elementu szukanego w relacjach jako jeden z elementów</param>
		/// <param name="idType">Typ relacji (powinien posiadać taką wartość jak w innych relacjach)</param>
		/// <param name="outRelList">Odczytane powiązania</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(IIdentifier elementId, IIdentifier idType, out List<IElementRelations> outRelList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(
										 Resources.FRelations_GetRelation,
										 new CParamValidator("elementId", elementId),
										 new CParamValidator("idType", idType)
									 );
			outRelList = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać relacji danego typu w których pozostaje dany element gdyż nie określono identyfikatora elementu lub typu relacji");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				// Reads as of today's date, in both directions.
				res.Add(GetRelation(elementId, idType, DateTime.Today, out outRelList));
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Zwraca spis relacji danego elementu
		/// </summary>
		/// <param name="elementId">Identyfikator elementu szukanego w relacjach jako jeden z elementów</param>
		/// <param name="outRelList">Odczytane powiązania</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(IIdentifier elementId, out List<IElementRelations> outRelList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(
										 Resources.FRelations_GetRelationElement,
										 new CParamValidator("elementId", elementId)
									 );
			outRelList = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				// Reads as of today's date, across all relation types, in both directions.
				res.Add(GetRelation(elementId, DateTime.Today, out outRelList));
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Pobiera elementy będące w relacji z jednym danym elementem
		/// </summary>
		/// <param name="elementId">Element z którym znajdują się relacje</param>
		/// <param name="idType">Typ relacji (powinien posiadać taką wartość jak w innych relacjach)</param>
		/// <param name="outElList">Odczytane elementy</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetElementRelation(IIdentifier elementId, IIdentifier idType, out IList<IElement> outElList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation,
										 new CParamValidator("elementId", elementId),
										 new CParamValidator("idType", idType)
									 );
			outElList = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać elementów, które są w relacji danego typu z danym elementem gdyż nie określono identyfikatora elementu lub typu relacji");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać elementów gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				// Reads as of today's date.
				res.Add(GetElementRelation(elementId, idType, DateTime.Today, out outElList));
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać elementów z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Przeszukuje wszystkie ralacje określonego typu i zwraca zestaw elementów będących w tej relacji
		/// </summary>
		/// <param name="idType">Typ relacji, dla którego wyszukane mają zostać elementy</param>
		/// <param name="outElList">Zwracana lista elementów będących w relacji</param>
		/// <returns>Status powodzenia</returns>
		public static IResult GetElementRelation(IIdentifier idType, out IList<IElement> outElList)
		{
			// A null element kind means no restriction on the element.
			return GetElementKindRelation(idType, null, out outElList);
		}

		/// <summary>
		/// Przeszukuje wszystkie ralacje określonego typu i zwraca zestaw elementów będących w tej relacji
        /// </summary>
        /// <param name="idType">Typ relacji, dla którego wyszukane mają zostać elementy</param>
		/// <param name="elementKindId">Element będący jednym z elementów każdej relacji</param>
		/// <param name="outElList">Zwracana lista elementów będących w relacji</param>
		/// <returns>Status powodzenia</returns>
		public static IResult GetElementKindRelation(IIdentifier idType, IIdentifier elementKindId, out IList<IElement> outElList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation2,
										 new CParamValidator("idType", idType)
									 );
			outElList = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać elementów, które są w relacji danego typu gdyż nie określono identyfikatora typu relacji");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać elementów gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				// Reads as of today's date, in both directions.
				res.Add(GetElementKindRelation(idType, elementKindId, DateTime.Today, RelationDirection.Both, out outElList));
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać elementów z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}
		
		/// <summary>
		/// Przeszukuje wszystkie ralacje określonego typu i zwraca zestaw elementów będących w tej relacji jako słownik.
		/// </summary>
		/// <param name="idType">Typ relacji, dla którego wyszukane mają zostać elementy</param>
		/// <param name="readattributes">Jeżeli <c>true</c>, zwracane elementy będą zawierały atrybuty w sobie</param>
		/// <param name="outElDict">Zwracany słownik, w którym kluczem jest Guid elementu</param>
		/// <returns>Status powodzenia</returns>
		public static IResult GetElementRelation(IIdentifier idType, bool readattributes, out IDictionary<Guid, IElement> outElDict)
		{
			// The default direction is Both.
			return GetElementRelation(idType, readattributes, RelationDirection.Both, out outElDict);
		}

		/// <summary>
		/// Przeszukuje wszystkie ralacje określonego typu i zwraca zestaw elementów będących w tej relacji jako słownik.
		/// </summary>
		/// <param name="idType">Typ relacji, dla którego wyszukane mają zostać elementy</param>
		/// <param name="readattributes">Jeżeli <c>true</c>, zwracane elementy będą zawierały atrybuty w sobie</param>
		/// <param name="direction">Kierunek odczytu relacji</param>
		/// <param name="outElDict">Zwracany słownik, w którym kluczem jest Guid elementu</param>
		/// <returns>Status powodzenia</returns>
		public static IResult GetElementRelation(IIdentifier idType, bool readattributes, RelationDirection direction, out IDictionary<Guid, IElement> outElDict)
		{
			CResult res = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation2,
										 new CParamValidator("idType", idType)
									 );
			outElDict = null;
			if(!res.Success)
			{
				res.AddInfo("Nie można odczytać elementów, które są w relacji danego typu gdyż nie określono identyfikatora typu relacji");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res)
			{
				res.AddInfo("Nie można odczytać elementów gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try
			{
				// Reads as of today's date, with the caller's direction and attribute flag.
				res.Add(GetElementRelation(idType, DateTime.Today, readattributes, direction, out outElDict));
			}
			catch(Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można odczytać elementów z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Pobiera elementy będące w relacji z jednym danym elementem
		/// </summary>
		/// <param name="elementId">Element z którym znajdują się relacje</param>
		/// <param name="idType">Typ relacji (powinien posiadać taką wartość jak w innych relacjach)</param>
		/// <param name="date">Data obowiązywania</param>
		/// <param name="outRelList">Odczytane relacje</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(
			IIdentifier elementId,
			IIdentifier idType,
			DateTime date,
			out List<IElementRelations> outRelList
			)
		{
		// The default direction is Both.
		return GetRelation(elementId, idType, date, RelationDirection.Both, out outRelList);		
		}

		/// <summary>
		/// Pobiera elementy będące w relacji z jednym danym elementem
		/// </summary>
		/// <param name="elementId">Element z którym znajdują się relacje</param>
		/// <param name="idType">Typ relacji (powinien posiadać taką wartość jak w innych relacjach)</param>
		/// <param name="date">Data obowiązywania</param>
		/// <param name="direction">Kierunek odczytu relacji</param>
		/// <param name="outRelList">Odczytane relacje</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(
			IIdentifier elementId,
			IIdentifier idType,
			DateTime date,
			RelationDirection direction,
			out List<IElementRelations> outRelList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(
								 Resources.FRelations_GetRelationTypeDateDirection,
								 new CParamValidator("elementId", elementId),
								 new CParamValidator("idType", idType),
								 new CParamValidator("date", date)
							 );
			outRelList = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać listy relacji z powodu błędnych parametrów wejściowych");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać listy relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					DataSetStruct.ElementRelationsDataTable dt = new DataSetStruct.ElementRelationsDataTable();
					//Warunki do zapytania (Where)
					CCondition joinCondition = null;
					// Both matches the element on either side, using an OR of the two Guid
					// columns. Right matches it only as ElementGuid2, and Left only as
					// ElementGuid1. Any other enum value leaves joinCondition null.
					switch(direction)
					{
						case RelationDirection.Both:
							CCondition elemGuid1 = new CCondition(SSLogic.Or, dt.ElementGuid1Column, SSOperationType.Equal, elementId.GuidId);
							CCondition elemGuid2 = new CCondition(SSLogic.Or, dt.ElementGuid2Column, SSOperationType.Equal, elementId.GuidId);
							joinCondition = new CCondition(SSLogic.Or, new ICondition[]{elemGuid1, elemGuid2});
							break;
						case RelationDirection.Right:
							joinCondition = new CCondition(dt.ElementGuid2Column, SSOperationType.Equal, elementId.GuidId);
							break;
						case RelationDirection.Left:
							joinCondition = new CCondition(dt.ElementGuid1Column, SSOperationType.Equal, elementId.GuidId);
							break;
					}
					CCondition relationClause = new CCondition(dt.RelationTypeIdColumn, idType.IntId); //Warunek na typ relacji
					// The side condition is combined with AND on the relation type, so the OR from
					// Both does not widen the type filter.
					CCondition clauseRelationClause = new CCondition(SSLogic.And, new ICondition[]{joinCondition, relationClause});
					//Warunki na datę
					CCondition dateOdLowestCond = new CCondition(dt.DataOdColumn, SSOperationType.LessOrEqual, date);
					// Together with the condition above, this restricts the rows by their DataOd
					// and DataDo against date. All the conditions in the array are passed together
					// to the reader.
					CCondition dateOdHighestCond = new CCondition(dt.DataDoColumn, SSOperationType.GreaterOrEqual, date);

					//Właściwe: pobieranie danych
					DREnumerable<CElementRelations> reader;
					res.Add(_GetElementRelationsReader(out reader,
														new []{clauseRelationClause, dateOdLowestCond, dateOdHighestCond}
														, null
													   )
						   );
					// outRelList stays null when the read fails. It becomes an empty list when the
					// read succeeds but no rows match.
					if(res.Success && reader != null) {
						outRelList = new List<IElementRelations>();
						// Disposing the reader here releases the DataReader taken over from
						// _GetElementRelationsReader.
						using(reader) {
							foreach(CElementRelations item in reader) {
								outRelList.Add(item);
							}
						}
					}
				}
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać listy relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Pobiera relację pomiędzy dwoma elementami
		/// </summary>
		/// <param name="elementId1">Element początkowy relacji</param>
		/// <param name="elementId2">Element końcowy relacji</param>
		/// <param name="idType">Typ relacji (powinien posiadać taką wartość jak w innych relacjach)</param>
		/// <param name="date">Data obowiązywania</param>
		/// <param name="outRelList">Odczytane relacje</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(
			IIdentifier elementId1,
			IIdentifier elementId2,
			IIdentifier idType,
			DateTime date,
			out List<IElementRelations> outRelList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(
								 Resources.FRelations_GetRelationTypeDateDirection,
								 new CParamValidator("elementId1", elementId1),
								 new CParamValidator("elementId2", elementId2),
								 new CParamValidator("idType", idType),
								 new CParamValidator("date", date)
							 );
			outRelList = null;
			if(!res.Success)
			{
				res.AddInfo("Nie można odczytać listy relacji z powodu błędnych parametrów wejściowych");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res)
			{
				res.AddInfo("Nie można odczytać listy relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try
			{
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{

					DataSetStruct.ElementRelationsDataTable dt = new DataSetStruct.ElementRelationsDataTable();
					//Warunki do zapytania (Where)
					//Warunki na elementy
					CCondition elemGuid1 = new CCondition(dt.ElementGuid1Column, elementId1.GuidId);
					CCondition elemGuid2 = new CCondition(dt.ElementGuid2Column, elementId2.GuidId);
					//Warunki na relacji
					CCondition relationClause = new CCondition(dt.RelationTypeIdColumn, idType.IntId); //Warunek na typ relacji
					//Warunki na datę
					CCondition dateOdLowestCond = new CCondition(dt.DataOdColumn, SSOperationType.LessOrEqual, date);
					CCondition dateOdHighestCond = new CCondition(dt.DataDoColumn, SSOperationType.GreaterOrEqual, date);

					//Właściwe: pobieranie danych
					DREnumerable<CElementRelations> reader;
					res.Add(_GetElementRelationsReader(out reader,
														new[] { elemGuid1, elemGuid2, relationClause, dateOdLowestCond, dateOdHighestCond }
														, null
													   )
						   );
					// outRelList stays null on failure and becomes an empty list when nothing
					// matches.
					if(res.Success && reader != null)
					{
						outRelList = new List<IElementRelations>();
						using(reader)
						{
							foreach(CElementRelations item in reader)
							{
								outRelList.Add(item);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				res.Add(ex);
				res.AddInfo("Nie można odczytać listy relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Pobiera relacje określonego typu na podstawie jej identyfikatora
		/// </summary>
		/// <param name="relationGuid">Jednoznaczny identyfikator relacji</param>
		/// <param name="relation">Odczytane relacje</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelationByGuid(Guid relationGuid, out IElementRelations relation)
		{
			// Guid.Empty is passed to the validator as the value to reject, alongside the Guid
			// itself.
			CResult res = EVRIVIKParamsValidator.Validate(Resources.GetRelation,
										 new CParamValidator("relationGuid", relationGuid, Guid.Empty)
									 );
			relation = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać relacji z powodu błędnych parametrów wejściowych");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					DataSetStruct.ElementRelationsDataTable dt = new DataSetStruct.ElementRelationsDataTable();

					//Warunek wyszukiwania
					CCondition relationId = new CCondition(dt.GuidColumn, relationGuid);

					//Stworzenie zapytania do bazy danych:
					CDALRequest request = DALMaker.MakeReadRequest(dt, relationId);
					//Wykonanie zapytania:
					res.Add(DALFExec.ExecuteCmd(request));
					// Only the first row is used. When no row is returned,
					// RelationNotFoundException is added and relation stays null.
					if(dt.Count > 0) {
						relation = new CElementRelations(dt[0]);
					}
					else {
						// The not-found case is reported through res rather than thrown.
						res.Add(new RelationNotFoundException(new CIdentifier(relationGuid)));
					}
				}
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}


		/// <summary>
		/// Pobiera relacje określonego typu na podstawie jej identyfikatora
		/// </summary>
		/// <param name="relationId">Identyfikator relacji</param>
		/// <param name="relation">Odczytane relacje</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(IIdentifier relationId, out IElementRelations relation)
		{
			CResult res = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetRelationById,
										 new CParamValidator("relationId", relationId)
									 );
			relation = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać relacji z powodu błędnych parametrów wejściowych");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					DataSetStruct.ElementRelationsDataTable dt = new DataSetStruct.ElementRelationsDataTable();

					//Stworzenie zapytania do bazy danych:
					CDALRequest request = DALMaker.MakeReadRequest(dt,
						//Warunek wyszukiwania na podstawie identyfikatora zmiany
						DALMaker.MakeIdentifierCondition(relationId, dt.RelationIdColumn, dt.GuidColumn)
					);
					//Wykonanie zapytania:
					res.Add(DALFExec.ExecuteCmd(request));
					// Only the first matching row is returned. When there is none, a not-found
					// exception is recorded and relation stays null.
					if(dt.Count > 0) {
						relation = new CElementRelations(dt[0]);
					}
					else {
						res.Add(new RelationNotFoundException(new CIdentifier(relationId)));
					}
				}
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}

		/// <summary>
		/// Pobiera elementy będące w relacji z jednym danym elementem na daty ustalony
		/// </summary>
		/// <param name="elementId">Element z którym znajdują się relacje</param>
		/// <param name="date">Data odczytu</param>
		/// <param name="outRelList">Odczytane relacje</param>
		/// <returns>Status powodzenia</returns>
		/// <remarks>Wymagana jest jako pierwsza metoda wywoływana z tej klasy inicjalizacja: <see cref="FFAppCtrl.Initialize"/></remarks>
		public static IResult GetRelation(IIdentifier elementId, DateTime date, out List<IElementRelations> outRelList)
		{
			// The default direction is Both, with no restriction on relation type.
			return GetRelation(elementId,date,RelationDirection.Both,out outRelList);
		}

		/// <summary>
		/// Pobiera relacje wybranego typu ze wszystkich dostępnych
		/// </summary>
		/// <param name="relationTypeId">Typ relacji do pobrania</param>
		/// <param name="outRelList">Lista uzyskanych relacji</param>
		/// <returns>Status powodzenia</returns>
		public static IResult GetRelationsByType(IIdentifier relationTypeId, out List<IElementRelations> outRelList)
		{
			CResult res = EVRIVIKParamsValidator.Validate(Resources.GetRelation,
										 new CParamValidator("elementId", relationTypeId, null, CIdentifier.Empty)
									 );
			outRelList = null;
			if(!res.Success) {
				res.AddInfo("Nie można odczytać relacji gdyż nie określono identyfikatora typu relacji");
				return res;
			}

			//Inicjalizacja:
			res.Check(FRelations.Initialize()); //powinna być udana ponieważ zakładamy, że Initialize zostało już wywołane jako pierwsza metoda
			if(!res) {
				res.AddInfo("Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return res;
			}

			try {
				using(FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {

					DataSetStruct.ElementRelationsDataTable tblElementRelations = new DataSetStruct.ElementRelationsDataTable();
					DataSetStruct.RelationTypeDataTable tblRelationType = new RelationTypeDataTable();

					//Właściwe: pobieranie danych
					DREnumerable<CElementRelations> reader;
					res.Add(_GetElementRelationsReader(out reader,
														null
														,
														new IJoinCriteria[]{new CJoinCriteria(
																				tblElementRelations.RelationTypeIdColumn,
																				tblRelationType.RelationTypeIdColumn,
																				SSJoinType.LeftInner,
																				DALMaker.MakeIdentifierCondition(
																					relationTypeId,
																					tblRelationType.RelationTypeIdColumn,
																					tblRelationType.GuidColumn)
																			)}
													   )
						   );
					// outRelList stays null on failure and becomes an empty list when the type has
					// no relations.
					if(res.Success && reader != null) {
						outRelList = new List<IElementRelations>();
						using(reader) {
							foreach(CElementRelations item in reader) {
								outRelList.Add(item);
							}
						}
					}
				}
			}
			catch (Exception ex) {
				res.Add(ex);
				res.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return res;
		}
	}
}
