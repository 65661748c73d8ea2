using System;
using System.Collections;
using Lorvomex.Common.Application;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Conflicts;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;


namespace Lorvomex.Common.StructTree.Struct
{
	public static partial class FRelations
	{
		#region Public members

		/// <summary>
		/// Sprawdza czy istnieją relacje typu <paramref name="relationTypeId"/>.
		/// </summary>
		/// <param name="relationTypeId">Identyfikator typu relacji, dla którego sprawdzana jest istnienie relacji.</param>
		/// <param name="exists">Wyjście: Prawda, jeżeli istnieją obiekty relacji dla danego typu relacji.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult AnyRelationsByTypeExists(IIdentifier relationTypeId, out bool exists)
		{
			// exists is set to false before any early return, so a caller that ignores the result
			// still sees false on validation, initialisation or read failure.
			var Result = EVRIVIKParamsValidator.Validate(Resources.FRelations_AnyRelationsByTypeExists, new CParamValidator("relationTypeId", relationTypeId));
			exists = false;
			if (!Result.Success) {
				Result.AddInfo(
					"Nie można odczytać relacji gdyż nie określono identyfikatora typu relacji");
				return Result;
			}

			Result.Check(Initialize());
			if (!Result) {
				Result.AddInfo(
					"Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return Result;
			}

			try {
				// The state lock is taken only when the application is in the main running state,
				// and it is held for the whole read.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.ElementRelationsDataTable erDataTable = 
						new DataSetStruct.ElementRelationsDataTable();
					DataSetStruct.RelationTypeDataTable rtDataTable = 
						new DataSetStruct.RelationTypeDataTable();
					//przygotuj kolumny
					CResultColumn[] columns = new CResultColumn[erDataTable.Columns.Count];
					for (int i = 0; i < erDataTable.Columns.Count; i++) {
						columns[i] = new CResultColumn(erDataTable.Columns[i]);
					}
					List<CJoinCriteria> resolveJoinCriteria = new List<CJoinCriteria>();
					// The type filter is placed in the inner join to the relation type table, so
					// the identifier may be matched by int id or by guid through
					// MakeIdentifierCondition. Only relation rows whose type matches survive the
					// join.
					resolveJoinCriteria.Add(new CJoinCriteria(erDataTable.RelationTypeIdColumn, rtDataTable.RelationTypeIdColumn,
						SSJoinType.LeftInner,
						DALMaker.MakeIdentifierCondition(relationTypeId, rtDataTable.RelationTypeIdColumn, rtDataTable.GuidColumn)));

					IDALResult readResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest
						(erDataTable, columns, resolveJoinCriteria.ToArray(), null));

					// A failed read is added to Result, so the method reports failure and exists
					// stays false.
					if (readResult.Success) {
						// The join read returns its rows in the table named "LastJoinRead". They
						// are merged into the typed table only so its row count can be used.
						erDataTable.Merge(readResult.ResultDataSet.Tables["LastJoinRead"]);
						exists = erDataTable.Count > 0;
					}
					else {
						Result.Add(readResult);
					}
				}
			}
			catch (Exception e) {
				// Exceptions are not rethrown. They are recorded in the result with an explanatory
				// message, and the out value keeps whatever it had when the exception occurred.
				Result.Add(e);
				Result.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. " +
					"Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return Result;
		}
		/// <summary>
		/// Pobiera listę relacji elementu <paramref name="elementId"/> w czasie <paramref name="date"/>. 
		/// </summary>
		/// <param name="elementId">Element dla którego będą odczytane relacje.</param>
		/// <param name="date">Data w której trwają relacje.</param>
		/// <param name="direction">Kierunek relacji, która ma być odczytana.</param>
		/// <param name="outRelList">Wyjście: lista relacji elementu <paramref name="elementId"/> w czasie <paramref name="date"/>. 
		/// Jeżeli dany element nie ma relacji zostanie zwrócona pusta lista.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetRelation(IIdentifier elementId, System.DateTime date, RelationDirection direction, out System.Collections.Generic.List<IElementRelations> outRelList)
		{
			var Result = EVRIVIKParamsValidator.Validate(Resources.GetRelation,
					new CParamValidator("elementId", elementId),
					new CParamValidator("date", date));
			outRelList = null;
			if (!Result.Success) {
				Result.AddInfo(
					"Nie można odczytać relacji w których pozostaje dany element w danym czasie gdyż nie określono identyfikatora elementu lub nie określono daty");
				return Result;
			}

			Result.Check(Initialize());
			if (!Result) {
				Result.AddInfo(
					"Nie można odczytać relacji gdyż serwis relacji nie jest zainicjowany");
				return Result;
			}

			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.ElementRelationsDataTable erDataTable =
						new DataSetStruct.ElementRelationsDataTable();

					// If direction is none of the three handled values, guidCondition stays null
					// and is passed into the reader unchanged.
					CCondition guidCondition = null;

					switch (direction)
					{
						case RelationDirection.Both:
							CCondition leftGuidCondition =
								new CCondition(erDataTable.ElementGuid1Column, elementId.GuidId);

							CCondition rightGuidCondition =
								new CCondition(erDataTable.ElementGuid2Column, elementId.GuidId);

							guidCondition = new CCondition(SSLogic.Or,
								leftGuidCondition,
								rightGuidCondition);

							break;
						case RelationDirection.Right:
							guidCondition = new CCondition(erDataTable.ElementGuid2Column, elementId.GuidId);
							break;
						case RelationDirection.Left:
							guidCondition = new CCondition(erDataTable.ElementGuid1Column, elementId.GuidId);
							break;
					}

					// The validity window is half-open: a relation is active when DataOd <= date <
					// DataDo. A relation whose DataDo equals the date is already over, while one
					// that starts on that date is included.
					CCondition startDateCondition = new CCondition(erDataTable.DataOdColumn, SSOperationType.LessOrEqual, date);
					CCondition endDateCondition = new CCondition(erDataTable.DataDoColumn, SSOperationType.Greater, date);

					// The reader is consumed and disposed here. outRelList stays null when reading
					// fails or the reader is null, and it is only an empty list when the read
					// succeeds with no rows.
					Result.Add(_GetElementRelationsReader(out var erReader,
						new ICondition[] { guidCondition, startDateCondition, endDateCondition }, null));

					if (Result.Success)
					{
						if (erReader != null)
						{
							outRelList = new List<IElementRelations>();
							using (erReader) {
								foreach (CElementRelations er in erReader) {
									outRelList.Add(er);
								}
							}
						}
					}
				}
			}
			catch (Exception e) {
				Result.Add(e);
				Result.AddInfo("Nie można odczytać relacji z powodu nieoczekiwanego wyjątku. " +
					"Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return Result;
		}

		/// <summary>
		/// Pobiera listę obiektów elementów, które są w relacji <paramref name="idType"/> z elementem
		/// <paramref name="elementId"/> w dniu <paramref name="date"/>. 
		/// Algorytm przeszukuje zarówno relacje prawostronne jak i lewostronne.
		/// </summary>
		/// <param name="elementId">Identyfikator elementu dla którego badane są relacje.</param>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="date">Data dla której zidentyfikowane są relacje.</param>
		/// <param name="outElList">Wyjście: Lista elementów, które pozostają w relacji z elementem <paramref name="elementId"/> w czasie <paramref name="date"/>. 
		/// Jeżeli nie ma elementu w danej relacji zostanie zwrócona pusta lista.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementRelation(IIdentifier elementId, IIdentifier idType, DateTime date,
			out IList<IElement> outElList)
		{
			// This overload always searches both directions and delegates through the
			// single-element overload to the list overload.
			return FRelations.GetElementRelation(elementId, idType, date, RelationDirection.Both, out outElList);
		}

		/// <summary>
		/// Pobiera listę obiektów elementów, które są w relacji <paramref name="idType"/> z elementem
		/// <paramref name="elementId"/> w dniu <paramref name="date"/>. 
		/// </summary>
		/// <param name="elementId">Identyfikator elementu dla którego badane są relacje.</param>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="date">Data dla której zidentyfikowane są relacje.</param>
		/// <param name="direction">Kierunek poszukiwanych skojarzeń</param>
		/// <param name="outElList">Wyjście: Lista elementów, które pozostają w relacji z elementem <paramref name="elementId"/> w czasie <paramref name="date"/>. 
		/// Jeżeli nie ma elementu w danej relacji zostanie zwrócona pusta lista.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementRelation(IIdentifier elementId, IIdentifier idType, DateTime date, RelationDirection direction,
			out IList<IElement> outElList)
		{
			// The single id is wrapped in an array, so validation and duplicate handling happen in
			// the list overload.
			return GetElementRelation(new IIdentifier[] { elementId }, idType, date, direction, out outElList);
		}
		
		/// <summary>
		/// Pobiera listę obiektów elementów, które są w relacji <paramref name="idType"/> z elementami
		/// z listy <paramref name="elementIds"/> w dniu <paramref name="date"/>. 
		/// </summary>
		/// <param name="elementIds">Lista identyfikatorów elementów dla których badane są relacje.</param>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="date">Data dla której zidentyfikowane są relacje.</param>
		/// <param name="direction">Kierunek poszukiwanych skojarzeń</param>
		/// <param name="outElList">Wyjście: Lista elementów, które pozostają w relacji z elementem <paramref name="elementIds"/> w czasie <paramref name="date"/>. 
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementRelation(IEnumerable<IIdentifier> elementIds, IIdentifier idType, DateTime date, 
			RelationDirection direction, out IList<IElement> outElList)
		{
			var Result = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation3,
				new CParamValidator("elementIds", elementIds),
				new CParamValidator("idType", idType),
				new CParamValidator("date", date));

			outElList = null;

			if (!Result.Success) {
				Result.AddInfo(
					"Nie można odczytać listy elementów z powodu niewłaściwych parametrów wejściowych");
				return Result;
			}

			Result.Check(Initialize());
			if (!Result) {
				Result.AddInfo(
					"Nie można odczytać listy elementów gdyż serwis relacji nie jest zainicjowany");
				return Result;
			}
			
			List<Guid> guids = new List<Guid>();
			foreach (IIdentifier id in elementIds)
			{
				// Duplicate identifiers are folded into one guid so the IN list has no repeats.
				// The count after folding decides between the single-value Equal form and the IN
				// form, so two copies of one id still take the Equal path.
				if (!guids.Contains(id.GuidId)) {
					guids.Add(id.GuidId);
				}
			}
			
			// An empty or all-duplicate-free-but-empty input returns a success result with an
			// empty list and never touches the database. With a zero count no guid condition would
			// be built below.
			if (guids.Count == 0) {
				outElList = new List<IElement>();
				return Result;
			}

			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					//przygotuj tabele db
					DataSetStruct dbDataSet = new DataSetStruct();
					DataSetStruct.ElementRelationsDataTable erTable = 
						dbDataSet.ElementRelations;
					DataSetStruct.ElementsDataTable elTable =
						dbDataSet.Elements;
					//przygotuj kryteria łączenia elementów i relacji
					CCondition guidCondition = null;
					List<ICondition> conditionList = new List<ICondition>();
					List<IJoinCriteria> resolveJoinCriteria = new List<IJoinCriteria>();
					// A single guid gets a plain equality condition and several guids get an IN
					// condition. Both branches must keep the same join side per direction, or the
					// one-element and many-element overloads would return different sides.
					if (guids.Count == 1)
					{
						switch (direction)
						{
							case RelationDirection.Both:
								CCondition leftGuidCondition =
									new CCondition(erTable.ElementGuid1Column, guids[0]);

								CCondition rightGuidCondition =
									new CCondition(SSLogic.Or, erTable.ElementGuid2Column, SSOperationType.Equal, guids[0]);

								guidCondition = new CCondition(SSLogic.Or,
									leftGuidCondition,
									rightGuidCondition);

								// In the Both direction the join is still made only on
								// ElementGuid2. A relation where the given element sits on the
								// right side therefore returns the given element itself, not its
								// partner. Changing this join changes which side is returned for
								// right-hand matches.
								resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid2Column));
								break;
							case RelationDirection.Left:
								guidCondition =
									new CCondition(erTable.ElementGuid1Column, guids[0]);

								// Left means the given element is on side 1, so the join on
								// ElementGuid2 returns the partner on side 2. Right is the mirror
								// case and joins on ElementGuid1.
								resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid2Column));
								break;
							case RelationDirection.Right:
								guidCondition =
									new CCondition(erTable.ElementGuid2Column, guids[0]);

								resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid1Column));
								break;
						}
					}
					else {
						switch (direction)
						{
							case RelationDirection.Both:
								CCondition leftGuidCondition =
									new CCondition(erTable.ElementGuid1Column, SSOperationType.In, guids);
								
								CCondition rightGuidCondition =
									new CCondition(SSLogic.Or, erTable.ElementGuid2Column, SSOperationType.In, guids);

								guidCondition = new CCondition(SSLogic.Or,
									leftGuidCondition,
									rightGuidCondition);

								resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid2Column));
								break;
							case RelationDirection.Left:
								guidCondition =
									new CCondition(erTable.ElementGuid1Column, SSOperationType.In, guids);

								resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid2Column));
								break;
							case RelationDirection.Right:
								guidCondition =
									new CCondition(erTable.ElementGuid2Column, SSOperationType.In, guids);

								resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid1Column));
								break;
						}
					}

					// Both the participant condition and the type condition go into one AND node,
					// so an OR across both guid columns stays inside it and is not widened by the
					// type filter.
					CCondition idTypecondition = new CCondition(erTable.RelationTypeIdColumn, idType.IntId);
					CCondition relGuidCondition = new CCondition(SSLogic.And, guidCondition, idTypecondition);

					CCondition startDateCondition = new CCondition(erTable.DataOdColumn, SSOperationType.LessOrEqual, date);
					CCondition endDateCondition = new CCondition(erTable.DataDoColumn, SSOperationType.Greater, date);

					conditionList.Add(relGuidCondition);
					conditionList.Add(startDateCondition);
					conditionList.Add(endDateCondition);

					Result.Add(FElements.GetElements(out var elements, null, resolveJoinCriteria, null, conditionList, -1));

					if (Result.Success)
					{
						if (elements != null)
						{
							outElList = new List<IElement>();
							using (elements) {
								foreach (CElement el in elements) {
									outElList.Add(el);
								}
							}
						}
					}
				}
			}
			catch (Exception e) {
				Result.Add(e);
				Result.AddInfo("Nie można odczytać listy elementów z powodu nieoczekiwanego wyjątku. " +
					"Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return Result;
		}

		/// <summary>
		/// Pobiera listę obiektów elementów, które są w relacji <paramref name="idType"/> z elementem
		/// <paramref name="elementId"/> w strukturze <paramref name="structureId"/>, w dniu <paramref name="date"/>.
		/// </summary>
		/// <param name="structureId">Identyfikator struktury logicznej.</param>
		/// <param name="elementId">Identyfikator elementu dla którego badane są relacje.</param>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="date">Data dla której zidentyfikowane są relacje.</param>
		/// <param name="direction">Kierunek poszukiwanych skojarzeń</param>
		/// <param name="outElList">Wyjście: Lista elementów, które pozostają w relacji z elementem <paramref name="elementId"/> w czasie <paramref name="date"/> w strukturze <paramref name="structureId"/>. 
		/// Jeżeli nie ma elementu w danej relacji zostanie zwrócona pusta lista.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementRelation(IIdentifier structureId, IIdentifier elementId, IIdentifier idType, DateTime date, 
			RelationDirection direction, out IList<IElement> outElList)
		{
			var Result = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation4,
				new CParamValidator("structureId", structureId),
				new CParamValidator("elementId", elementId),
				new CParamValidator("idType", idType),
				new CParamValidator("date", date));

			outElList = null;

			if (!Result.Success) {
				Result.AddInfo(
					"Nie można odczytać listy elementów z powodu niewłaściwych parametrów wejściowych");
				return Result;
			}

			Result.Check(Initialize());
			if (!Result) {
				Result.AddInfo(
					"Nie można odczytać listy elementów gdyż serwis relacji nie jest zainicjowany");
				return Result;
			}

			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					//przygotuj tabele db
					DataSetStruct dbDataSet = new DataSetStruct();
					DataSetStruct.ElementRelationsDataTable erTable =
						dbDataSet.ElementRelations;
					DataSetStruct.ElementsDataTable elTable =
						dbDataSet.Elements;
					//przygotuj kryteria łączenia elementów i relacji
					List<ICondition> conditionList = new List<ICondition>();
					List<IJoinCriteria> resolveJoinCriteria = new List<IJoinCriteria>();
					CCondition guidCondition = null;

					switch (direction)
					{
						case RelationDirection.Both:
							CCondition leftGuidCondition =
								new CCondition(erTable.ElementGuid1Column, elementId.GuidId);

							CCondition rightGuidCondition =
								new CCondition(SSLogic.Or, erTable.ElementGuid2Column, SSOperationType.Equal, elementId.GuidId);

							guidCondition = new CCondition(SSLogic.Or,
								leftGuidCondition,
								rightGuidCondition);

							// The join side follows the same rule as the list overload: side 2 for
							// Both and Left, side 1 for Right.
							resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid2Column));

							break;
						case RelationDirection.Left:
							guidCondition =
								new CCondition(erTable.ElementGuid1Column, elementId.GuidId);

							resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid2Column));

							break;
						case RelationDirection.Right:
							guidCondition =
								new CCondition(erTable.ElementGuid2Column, elementId.GuidId);

							resolveJoinCriteria.Add(new CJoinCriteria(elTable.GuidColumn, erTable.ElementGuid1Column));

							break;
					}

					CCondition idTypecondition = new CCondition(erTable.RelationTypeIdColumn, idType.IntId);
					CCondition relGuidCondition = new CCondition(SSLogic.And, guidCondition, idTypecondition);

					CCondition startDateCondition = new CCondition(erTable.DataOdColumn, SSOperationType.LessOrEqual, date);
					CCondition endDateCondition = new CCondition(erTable.DataDoColumn, SSOperationType.Greater, date);

					conditionList.Add(relGuidCondition);
					conditionList.Add(startDateCondition);
					conditionList.Add(endDateCondition);

					// Two further joins restrict the found relations to those assigned to the
					// given structure. They run from the relation through StructureRelations to
					// Structures, and the structure may be identified by int id or guid.
					resolveJoinCriteria.Add(new CJoinCriteria(erTable.GuidColumn,
						dbDataSet.StructureRelations.ElementRelationsGuidColumn));
					resolveJoinCriteria.Add(new CJoinCriteria(dbDataSet.StructureRelations.StructureGuidColumn,
						dbDataSet.Structures.GuidColumn));
					conditionList.Add(DALMaker.MakeIdentifierCondition(structureId, 
						dbDataSet.Structures.StructureIdColumn, dbDataSet.Structures.GuidColumn));

					Result.Add(FElements.GetElements(out var elements, null, resolveJoinCriteria, null, conditionList, -1));

					if (Result.Success)
					{
						if (elements != null)
						{
							outElList = new List<IElement>();
							using (elements)
							{
								foreach (CElement el in elements)
								{
									outElList.Add(el);
								}
							}
						}
					}
				}
			}
			catch (Exception e) {
				Result.Add(e);
				Result.AddInfo("Nie można odczytać listy elementów z powodu nieoczekiwanego wyjątku. " +
					"Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return Result;
		}

		/// <summary>
		/// Pobiera listę obiektów elementów, które są w relacji <paramref name="idType"/> w dniu <paramref name="date"/>.
		/// </summary>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="date">Data dla której zidentyfikowane są relacje.</param>
		/// <param name="outElList">Wyjście: Lista elementów, które współtworzą relację <paramref name="idType"/> w czasie <paramref name="date"/>. 
		/// Jeżeli nie ma elementu w danej relacji zostanie zwrócona pusta lista.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementRelation(IIdentifier idType, DateTime date,
			out IList<IElement> outElList)
		{
			// A null element kind passes no kind restriction, and the direction is always Both.
			return GetElementKindRelation(idType, null, date, RelationDirection.Both, out outElList);
		}

		/// <summary>
		/// Pobiera listę obiektów elementów, które są w relacji <paramref name="idType"/> skojarzonych z elementem rodzaju <paramref name="elementKindId"/> w dniu <paramref name="date"/>.
		/// </summary>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="elementKindId">Identyfikator rodzaju elementu.</param>
		/// <param name="date">Data dla której weryfikowane są relacje.</param>
		/// <param name="direction">Kierunek relacji, która ma zostać odczytana.</param>
		/// <param name="outElList">Wyjście: Lista elementów, znajdujące się w relacji skojarzonej z danym rodzajem. Jeżeli nie ma żadnego elementu lista będzie pusta.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementKindRelation(IIdentifier idType, IIdentifier elementKindId, DateTime date, RelationDirection direction,
			out IList<IElement> outElList)
		{
			var Result = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation5,
				new CParamValidator("idType", idType),
				new CParamValidator("date", date));

			outElList = null;

			if (!Result.Success) {
				Result.AddInfo(
					"Nie można odczytać elementów, które są w relacji danego typu, w danym czasie gdyż nie określono identyfikatora typu relacji lub nie okreslono daty");
				return Result;
			}

			Result.Check(Initialize());
			if (!Result) {
				Result.AddInfo(
					"Nie można odczytać elementów gdyż serwis relacji nie jest zainicjowany");
				return Result;
			}

			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// Attributes are not read for the list form. The dictionary overload passes
					// its readattributes flag instead.
					Result.Add(_GetElementRelation(idType, elementKindId, date, direction, false, out var elements));

					if (Result.Success)
					{
						if (elements != null)
						{
							outElList = new List<IElement>();
							using (elements)
							{
								foreach (CElement el in elements)
								{
									outElList.Add(el);
								}
							}
						}
					}
				}
			}
			catch (Exception e) {
				Result.Add(e);
				Result.AddInfo("Nie można odczytać elementów z powodu nieoczekiwanego wyjątku. " +
					"Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return Result;
		}

		/// <summary>
		/// Pobiera słownik obiektów elementów, które są w relacji <paramref name="idType"/> w dniu <paramref name="date"/>.
		/// Klucz w słowniku to wartość Guid elementu.
		/// </summary>
		/// <param name="idType">Identyfikator typu relacji.</param>
		/// <param name="date">Data dla której weryfikowane są relacje.</param>
		/// <param name="readattributes">Czy atrybuty życia mają być czytane dla znalezionych elementów.</param>
		/// <param name="direction">Kierunek relacji, która ma zostać odczytana.</param>
		/// <param name="outElDict">Wyjście: Słownik elementów, domyślnie Dictionary&lt;Guid, IElement&gt;, 
		/// znajdujące się w relacji skojarzonej z danym rodzajem. Jeżeli nie ma żadnego elementu lista będzie pusta.</param>
		/// <returns>Rezultat operacji. IResult gdzie błędy zawierają w ErrorData Exception</returns>
		public static IResult GetElementRelation(IIdentifier idType, DateTime date, bool readattributes, RelationDirection direction,
			out IDictionary<Guid, IElement> outElDict)
		{
			var Result = EVRIVIKParamsValidator.Validate(Resources.FRelations_GetElementRelation5,
				new CParamValidator("idType", idType),
				new CParamValidator("date", date));

			outElDict = null;

			if (!Result.Success) {
				Result.AddInfo(
					"Nie można odczytać elementów, które są w relacji danego typu, w danym czasie gdyż nie określono identyfikatora typu relacji lub nie okreslono daty");
				return Result;
			}

			Result.Check(Initialize());
			if (!Result) {
				Result.AddInfo(
					"Nie można odczytać elementów gdyż serwis relacji nie jest zainicjowany");
				return Result;
			}

			try {
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					Result.Add(_GetElementRelation(idType, null, date, direction, readattributes, out var elements));

					if (Result.Success)
					{
						if (elements != null)
						{
							// The dictionary is created only after a successful read with a
							// non-null result. Otherwise outElDict stays null, as it does on every
							// failure path.
							outElDict = new Dictionary<Guid, IElement>();
							using (elements)
							{
								foreach (CElement el in elements)
								{
									// The same element can come back more than once, for example
									// through several relations. Only its first occurrence is
									// kept, which prevents Dictionary.Add from throwing on a
									// duplicate key.
									if (!outElDict.ContainsKey(el.Id.GuidId))
										outElDict.Add(el.Id.GuidId, el);
								}
							}
						}
					}
				}
			}
			catch (Exception e) {
				Result.Add(e);
				Result.AddInfo("Nie można odczytać elementów z powodu nieoczekiwanego wyjątku. " +
					"Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}

			return Result;
		}
		#endregion

		#region Private members

		#region GetElemntRelation

		/// <summary>
		/// Adapts GetRelation to the IIdentifiable-based signature. If the returned relation does
		/// not implement IIdentifiable, elementRelation becomes null while the result of the read
		/// is still returned.
		/// </summary>
		private static IResult _GetElementRelation(IIdentifier id, out IIdentifiable elementRelation)
		{
			IElementRelations er;
			var Result = GetRelation(id,out er);
			elementRelation = er as IIdentifiable;
			return Result;
		}
		/// <summary>
		/// The cast uses as, so an argument that is not an IElementRelations reaches Save as null.
		/// </summary>
		private static IResult _SaveElementRelation(IIdentifiable er)
		{
			return FRelations.Save(er as IElementRelations);
		}
		#endregion

		#endregion
	}

}
