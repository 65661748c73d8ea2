/*
 * Deletes rows from the element-relations table, selected by relation id, relation type, relation
 * GUID, element, element and type, several elements and type, or element pairs, and adds one
 * relation through AddRelations. Each delete runs the same steps in order: validate the
 * parameters, call Initialize, run a permission check (CanChangeRelation or
 * CanChangeTypeRelation), then read the matching rows into a new typed ElementRelationsDataTable
 * under a state lock taken while a firm is logged on. It then marks each row deleted and passes
 * the table to the save command. Outcomes gather in one CResult; exceptions inside the locked
 * section are caught and stored there rather than rethrown.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Udostępnia wszystkie relacje pomiędzy węzłami dowolnej struktury
	/// </summary>
	public static partial class FRelations
	{
        /// <summary>
        /// Usuwa relację o podanym ID
        /// </summary>
        /// <param name="idRelation">ID relacji do usunięcia</param>
        /// <returns></returns>
        public static IResult DeleteRelationByRelationId( IIdentifier idRelation )
        {
            // Validate builds the CResult, titled with the resource text, that every later step
            // adds to. A failed check returns at once with an info message, before Initialize, the
            // permission check or any database access.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.DeleteRelation, new CParamValidator("idRelation", idRelation));
			if (!result.Success)
			{
				result.AddInfo("Nie można usunąć relacji gdyż nie określono identyfikatora relacji");
				return result;
			}
			// Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
			result.Check(Initialize());
			// Here result is tested directly, while the other checks read Success; the test sees
			// the state after Check has taken in Initialize's result.
			if (!result)
			{
				result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
				return result;
			}
			// Permission is asked for this relation id with no type, as a Delete. A failure
			// returns before the lock is taken and before anything is read.
			result.Add(CanChangeRelation(idRelation,null, DataChangeType.Delete));
			if (!result.Success)
			{
				return result;
			}
			try
			{
				//
				// Region krytyczny !!!
				//
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
				
					// A new typed table is made on each call and holds only the rows read below,
					// so the save passes only those rows.
					DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
					// The match is on RelationIdColumn against IntId, the integer form of the
					// identifier, not its GUID.
					CCondition selectByID = new CCondition(relations.RelationIdColumn, idRelation.IntId);
					CDALRequest request = DALMaker.MakeReadRequest(relations, selectByID);
					// Pobieramy obiekty do usunięcia
					result.Add(DALFExec.ExecuteCmd(request));
					// If the read found nothing, or failed and left the table empty, the else
					// branch records RelationNotFoundException. After a failed read the result
					// holds both the read error and the not-found error.
					if (relations.Rows.Count > 0)
					{
						foreach (DataSetStruct.ElementRelationsRow relation in relations.Rows)
						{
							// In ADO.NET, Delete on a row loaded by a read only sets its RowState
							// to Deleted and keeps it in Rows. That is why the foreach can go on
							// over the same collection, and why the save command can still see the
							// row and remove it.
							relation.Delete();
						}
						// The whole table goes to the save command, and only rows marked deleted
						// carry changes. Its result is added, so a failed save shows in the
						// returned result.
						result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
					}
					else
					{
						// The id and GUID deletes report a missing relation. The type and element
						// deletes treat zero matches as success.
						result.Add(new RelationNotFoundException(idRelation));
					}
				}
			}
			catch (Exception exc)
			{
				// The using block sits inside the try, so the lock has already been disposed when
				// this catch runs.
				result.Add(exc);
				result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}
			return result;
        }


        /// <summary>
        /// Usuwa relację wskazanego typu
        /// </summary>
        /// <param name="idRelationType">ID typu</param>
        public static IResult DeleteRelationByRelationType( IIdentifier idRelationType )
        {
            // The same sequence runs as in DeleteRelationByRelationId: validate, Initialize,
            // permission, then read and delete under the lock.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.FRelations_DeleteRelationByRelationType, new CParamValidator("idRelationType", idRelationType));
			if (!result.Success)
			{
				result.AddInfo("Nie można usunąć relacji gdyż nie określono identyfikatora typu relacji");
				return result;
			}
			// Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
				return result;
			}
			// Permission is asked with no relation id and only the type, so the check covers every
			// relation of that type.
			result.Add(CanChangeRelation(null,idRelationType, DataChangeType.Delete));
			if (!result.Success)
			{
				return result;
			}
			try
			{
				//
				// Region krytyczny !!!
				//
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    // Every relation whose RelationTypeIdColumn equals the type's IntId is read,
                    // whichever elements it joins. All of them are removed together.
                    CCondition selectByType = new CCondition(relations.RelationTypeIdColumn, idRelationType.IntId);
                    CDALRequest request = DALMaker.MakeReadRequest(relations, selectByType);
                    // Pobieramy obiekty do usunięcia
                    result.Add(DALFExec.ExecuteCmd(request));
                    // There is no else branch. Zero matches leave the result as the read left it,
                    // with no not-found error.
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow relation in relations.Rows)
                        {
                            relation.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                }
			}
			catch (Exception exc)
			{
				result.Add(exc);
				result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}
			return result;
        }

        /// <summary>
        /// Usuwa pojedynczą relację o określonym GUID-zie
        /// </summary>
        /// <param name="relationGuid">GUID klucza głównego tabeli relations</param>
        public static IResult DeleteRelationByRelationGuid( Guid relationGuid )
        {
            // A Guid is a value type and cannot be null, so no parameter validator is run and the
            // result is created directly.
            CResult result = new CResult( Resources.FRelations_DeleteRelationByRelationGuid );
			// Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
				return result;
			}
			// The GUID is wrapped in a CIdentifier because CanChangeRelation, and the not-found
			// exception below, take an identifier.
			result.Add(CanChangeRelation(new CIdentifier(relationGuid), null, DataChangeType.Delete));
			if (!result.Success)
			{
				return result;
			}
			try
			{
				//
				// Region krytyczny !!!
				//
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    // The match is on GuidColumn, the table's key GUID, not on the integer
                    // relation id.
                    CCondition selectByGuid = new CCondition(relations.GuidColumn, relationGuid);
                    CDALRequest request = DALMaker.MakeReadRequest(relations, selectByGuid);
                    // Pobieramy obiekty do usunięcia
                    result.Add(DALFExec.ExecuteCmd(request));
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow row in relations.Rows)
                        {
                            row.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                    else
                    {
                        result.Add(new RelationNotFoundException(new CIdentifier(relationGuid)));
                    }
                }
			}
			catch (Exception exc)
			{
				result.Add(exc);
				result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}
			return result;
        }

        /// <summary>
        /// Usuwa wszystkie relacje, w których występuje wskazany element
        /// </summary>
        /// <param name="elementId">ID elementu</param>
        public static IResult DeleteRelationByElement( IIdentifier elementId )
        {
            // Only the element identifier is validated. Its GuidId is used below, not its IntId.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.FRelations_DeleteRelationByElement, new CParamValidator("elementId",elementId));
			if (!result.Success)
			{
				result.AddInfo("Nie można usunąć wszystkich relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
				return result;
			}
			// Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
				return result;
			}
			// Permission is checked for a delete with no relation id and no relation type, because
			// the relations of every type that touch the element will be removed.
			result.Add(CanChangeRelation(null, null, DataChangeType.Delete));
			if (!result.Success)
			{
				return result;
			}
			try
			{
				//
				// Region krytyczny !!!
				//
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

				
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    // najważniejsze aby dorównywały brzegi
                    CCondition selectByElement1ID = new CCondition(relations.ElementGuid1Column, elementId.GuidId);
                    // SSLogic.Or joins the two conditions, so a relation is removed whether the
                    // element is on side 1 or side 2.
                    CCondition selectByElement2ID = new CCondition(SSLogic.Or, relations.ElementGuid2Column, SSOperationType.Equal
                         , elementId.GuidId);
                    // Both conditions go into one read. For element E with stored relations (E,A),
                    // (B,E) and (C,D), the first two are read and deleted and (C,D) stays.
                    CDALRequest request = DALMaker.MakeReadRequest(relations, selectByElement1ID, selectByElement2ID);
                    // Pobieramy obiekty do usunięcia
                    result.Add(DALFExec.ExecuteCmd(request));
                    // As in the type delete, finding no relations for the element is not reported
                    // as an error.
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow row in relations.Rows)
                        {
                            row.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                }
			}
			catch (Exception exc)
			{
				result.Add(exc);
				result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}
			return result;
        }

        /// <summary>
        /// Usuwa relacje wskazanego typu, w których występuje wskazany element
        /// </summary>
        /// <param name="elementId">ID elementu</param>
        /// <param name="relationTypeId">ID typu relacji</param>
        public static IResult DeleteRelationByElementAndType( IIdentifier elementId,IIdentifier relationTypeId )
        {
            // Both the element and the relation type must pass validation. The info message names
            // only the element.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.FRelations_DeleteRelationByElementAndType, new CParamValidator("elementId",elementId), new CParamValidator("relationTypeId",relationTypeId));
			if (!result.Success)
			{
				result.AddInfo("Nie można usunąć wszystkich relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
				return result;
			}
			// Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
			result.Check(Initialize());
			if (!result)
			{
				result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
				return result;
			}
			// Permission comes from the relation type, with DataChangeType.Modify. The three
			// deletes above call CanChangeRelation with Delete instead.
			result.Add(CanChangeTypeRelation(relationTypeId, DataChangeType.Modify));
			if (!result.Success)
			{
				return result;
			}
			try
			{
				//
				// Region krytyczny !!!
				//
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    // This type table is never filled. It only supplies its column definitions for
                    // the join below.
                    DataSetStruct.RelationTypeDataTable relationType = new DataSetStruct.RelationTypeDataTable();
                    // najważniejsze aby dorównywały brzegi
                    CResultColumn[] columns = new CResultColumn[relations.Columns.Count];
                    // The result columns list every column of the relations table, in its order.
                    // The joined rows then have the table's shape and can be merged into it.
                    for (int i = 0; i < relations.Columns.Count; i++)
                    {
                        columns[i] = new CResultColumn(relations.Columns[i]);
                    }
                    List<CJoinCriteria> joins = new List<CJoinCriteria>();
                    // The join ties the relation's RelationTypeIdColumn to the type table. Its
                    // filter, built by MakeIdentifierCondition from relationTypeId against the
                    // type table's id and GUID columns, keeps only relations of the requested
                    // type.
                    joins.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationType.RelationTypeIdColumn, SSJoinType.LeftInner, DALMaker.MakeIdentifierCondition(relationTypeId, relationType.RelationTypeIdColumn, relationType.GuidColumn)));

                    // The element may sit on side 1 or side 2, as in DeleteRelationByElement, but
                    // here the join also restricts the rows to one type.
                    CCondition selectByElement1ID = new CCondition(relations.ElementGuid1Column, elementId.GuidId);
                    CCondition selectByElement2ID = new CCondition(SSLogic.Or, relations.ElementGuid2Column, SSOperationType.Equal
                        , elementId.GuidId);
                    // The result of the read is added to result. If it fails, the table stays
                    // empty and nothing is deleted.
                    IDALResult read = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(relations, columns, joins.ToArray(), new ICondition[] { selectByElement1ID, selectByElement2ID }, new IOrderedCol[0], new IAggregate[0]));
                    result.Add(read);
                    if (read.Success)
                    {
                        // The join read returns its rows in a table named "LastJoinRead" inside
                        // the result data set. Merge copies them into the typed table, and those
                        // merged rows are what the loop below marks deleted.
                        relations.Merge(read.ResultDataSet.Tables["LastJoinRead"]);
                    }
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow row in relations.Rows)
                        {
                            row.Delete();
                        }
                        // The save command gets the typed relations table, not the joined one, so
                        // deletes go to the relations table only.
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                }
			}
			catch (Exception exc)
			{
				result.Add(exc);
				result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
			}
			return result;
        }

        /// <summary>
        /// Usuwa relacje do elementów wymienionych w parametrze "elements" dla relacji wskazanego typu
        /// </summary>
        /// <param name="elementIds">Lista elementów</param>
        /// <param name="relationTypeId">ID typu</param>
        public static IResult DeleteRelationByElementsAndType( IEnumerable<IIdentifier> elementIds, IIdentifier relationTypeId )
        {
            // This method shares its validation resource and info message with the single-element
            // method.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.FRelations_DeleteRelationByElementAndType,
                                                    new CParamValidator("elementIds", elementIds),
                                                    new CParamValidator("relationTypeId", relationTypeId));
            if (!result.Success)
            {
                result.AddInfo("Nie można usunąć wszystkich relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
                return result;
            }
            // Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
            result.Check(Initialize());
            if (!result)
            {
                result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
                return result;
            }
            result.Add(CanChangeTypeRelation(relationTypeId, DataChangeType.Modify));
            if (!result.Success)
            {
                return result;
            }
            // Repeated identifiers are reduced to distinct GUIDs, keeping first-seen order. For
            // example, ids with GUIDs A, B, A give [A, B]. List.Contains is a linear scan, so this
            // loop grows with the square of the input size.
            List<Guid> guids = new List<Guid>();
            // This loop runs outside the try. An exception raised while enumerating elementIds, or
            // from a null item, is not caught here.
            foreach (IIdentifier element in elementIds)
            {
                if (!guids.Contains(element.GuidId))
                {
                    guids.Add(element.GuidId);
                }
            }
            // An empty list, or one that yields no GUIDs, returns the current result without
            // taking the lock or reading.
            if (guids.Count == 0)
            {
                return result;
            }
            if (guids.Count == 1)
            {
                // With one distinct GUID the call goes to DeleteRelationByElementAndType, which
                // runs its own validation, Initialize and permission check. Its result is returned
                // in place of the one built here.
                return DeleteRelationByElementAndType(new CIdentifier(guids[0]), relationTypeId);
            }
            try
            {
                //
                // Region krytyczny !!!
                //
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    DataSetStruct.RelationTypeDataTable relationType = new DataSetStruct.RelationTypeDataTable();
                    // najważniejsze aby dorównywały brzegi
                    CResultColumn[] columns = new CResultColumn[relations.Columns.Count];
                    for (int i = 0; i < relations.Columns.Count; i++)
                    {
                        columns[i] = new CResultColumn(relations.Columns[i]);
                    }
                    List<CJoinCriteria> joins = new List<CJoinCriteria>();
                    joins.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationType.RelationTypeIdColumn, SSJoinType.LeftInner, DALMaker.MakeIdentifierCondition(relationTypeId, relationType.RelationTypeIdColumn, relationType.GuidColumn)));

                    // The In operator matches any GUID in the list. With the Or condition below, a
                    // relation with any listed element on either side is read. For [A, B], the
                    // relations (A,X), (X,B) and (A,B) all match.
                    CCondition selectByElement1ID = new CCondition(relations.ElementGuid1Column, SSOperationType.In, guids);
                    CCondition selectByElement2ID = new CCondition(SSLogic.Or, relations.ElementGuid2Column, SSOperationType.In
                        , guids);
                    IDALResult read = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(relations, columns, joins.ToArray(), new ICondition[] { selectByElement1ID, selectByElement2ID }, new IOrderedCol[0], new IAggregate[0]));
                    if (read.Success)
                    {
                        relations.Merge(read.ResultDataSet.Tables["LastJoinRead"]);
                    }
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow row in relations.Rows)
                        {
                            row.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        /// <summary>
        /// Usuwa jedną lub więcej relacji pomiędzy dwoma elementami dla relacji wskazanego typu
        /// </summary>
        /// <param name="elementId1">ID pierwszego elementu</param>
        /// <param name="elementId2">ID drugiego elementu</param>
        /// <param name="relationTypeId">ID typu relacji</param>
        public static IResult DeleteRelationBeetweenElements( IIdentifier elementId1, IIdentifier elementId2, IIdentifier relationTypeId )
        {
            // All three identifiers are validated together. The info message on failure is the
            // element message shared with the other element deletes.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.FRelations_DeleteRelationByElementAndType, 
                new CParamValidator("elementId1", elementId1),
                new CParamValidator("elementId2", elementId2),
                new CParamValidator("relationTypeId", relationTypeId));
            if (!result.Success)
            {
                result.AddInfo("Nie można usunąć wszystkich relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
                return result;
            }
            // Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
            result.Check(Initialize());
            if (!result)
            {
                result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
                return result;
            }
            // As in the element-and-type deletes, permission is asked for a Modify of the relation
            // type.
            result.Add(CanChangeTypeRelation(relationTypeId, DataChangeType.Modify));
            if (!result.Success)
            {
                return result;
            }
            try
            {
                //
                // Region krytyczny !!!
                //
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The steps that follow match DeleteRelationByElementAndType, except for the
                    // two element conditions.
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    DataSetStruct.RelationTypeDataTable relationType = new DataSetStruct.RelationTypeDataTable();
                    // najważniejsze aby dorównywały brzegi
                    CResultColumn[] columns = new CResultColumn[relations.Columns.Count];
                    for (int i = 0; i < relations.Columns.Count; i++)
                    {
                        columns[i] = new CResultColumn(relations.Columns[i]);
                    }
                    List<CJoinCriteria> joins = new List<CJoinCriteria>();
                    joins.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationType.RelationTypeIdColumn, SSJoinType.LeftInner, DALMaker.MakeIdentifierCondition(relationTypeId, relationType.RelationTypeIdColumn, relationType.GuidColumn)));

                    CCondition selectByElement1ID = new CCondition(relations.ElementGuid1Column, elementId1.GuidId);
                    // Without SSLogic.Or the two conditions must both hold. Only relations with
                    // elementId1 on side 1 and elementId2 on side 2 are removed, and the reverse
                    // direction is kept.
                    CCondition selectByElement2ID = new CCondition(relations.ElementGuid2Column, elementId2.GuidId);
                    IDALResult read = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(relations, columns, joins.ToArray(), new ICondition[] { selectByElement1ID, selectByElement2ID }, new IOrderedCol[0], new IAggregate[0]));
                    // Only after a successful read does Merge fill the table. Otherwise the count
                    // test below finds no rows.
                    if (read.Success)
                    {
                        relations.Merge(read.ResultDataSet.Tables["LastJoinRead"]);
                    }
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow row in relations.Rows)
                        {
                            row.Delete();
                        }
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        /// <summary>
        /// Usuwa relacje do elementów z listy "elements2" dla relacji wskazanego typu
        /// </summary>
        /// <param name="elementId1">Element które są punktem wyjścia relacji</param>
        /// <param name="elementId2s">Listę elementów które są końcami relacji</param>
        /// <param name="relationTypeId">ID typu relacji</param>
        public static IResult DeleteRelationBeetweenElements( IIdentifier elementId1, IEnumerable<IIdentifier> elementId2s
           , IIdentifier relationTypeId )
        {
            // The list is validated under the name "elementId2". The single identifier elementId1
            // and the type are checked too.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.FRelations_DeleteRelationByElementAndType, 
                new CParamValidator("elementId1", elementId1),
                new CParamValidator("elementId2", elementId2s),
                new CParamValidator("relationTypeId", relationTypeId));
            if (!result.Success)
            {
                result.AddInfo("Nie można usunąć wszystkich relacji w których pozostaje dany element gdyż nie określono identyfikatora tego elementu");
                return result;
            }
            // Inicjujemy serwis jeżeli jeszcze tego nie zrobiono
            result.Check(Initialize());
            if (!result)
            {
                result.AddInfo("Nie można usunąć relacji gdyż serwis relacji nie jest zainicjowany");
                return result;
            }
            result.Add(CanChangeTypeRelation(relationTypeId, DataChangeType.Modify));
            if (!result.Success)
            {
                return result;
            }
            try
            {
                //
                // Region krytyczny !!!
                //
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Here the distinct GUIDs are gathered inside the lock and the try, so an
                    // exception while enumerating elementId2s is caught and stored in the result.
                    List<Guid> guids = new List<Guid>();
                    foreach (IIdentifier element in elementId2s)
                    {
                        if (!guids.Contains(element.GuidId))
                        {
                            guids.Add(element.GuidId);
                        }
                    }
                    // There is no shortcut for a single GUID. One target still goes through the In
                    // condition below.
                    if (guids.Count == 0)
                    {
                        // Returning from inside the using block disposes the lock on the way out,
                        // and the result so far counts as success.
                        return result;
                    }
                    DataSetStruct.ElementRelationsDataTable relations = new DataSetStruct.ElementRelationsDataTable();
                    DataSetStruct.RelationTypeDataTable relationType = new DataSetStruct.RelationTypeDataTable();
                    // najważniejsze aby dorównywały brzegi
                    CResultColumn[] columns = new CResultColumn[relations.Columns.Count];
                    for (int i = 0; i < relations.Columns.Count; i++)
                    {
                        columns[i] = new CResultColumn(relations.Columns[i]);
                    }
                    List<CJoinCriteria> joins = new List<CJoinCriteria>();
                    joins.Add(new CJoinCriteria(relations.RelationTypeIdColumn, relationType.RelationTypeIdColumn, SSJoinType.LeftInner, DALMaker.MakeIdentifierCondition(relationTypeId, relationType.RelationTypeIdColumn, relationType.GuidColumn)));

                    CCondition selectByElement1ID = new CCondition(relations.ElementGuid1Column, elementId1.GuidId);
                    // Both conditions must hold. elementId1 has to be on side 1 and side 2 has to
                    // be in the list. For A with [B, C], the relations (A,B) and (A,C) are
                    // deleted, while (B,A) and (A,D) stay.
                    CCondition selectByElement2ID = new CCondition(relations.ElementGuid2Column, SSOperationType.In, guids);
                    IDALResult read = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(relations, columns, joins.ToArray(), new ICondition[] { selectByElement1ID, selectByElement2ID }, new IOrderedCol[0], new IAggregate[0]));
                    if (read.Success)
                    {
                        relations.Merge(read.ResultDataSet.Tables["LastJoinRead"]);
                    }
                    if (relations.Rows.Count > 0)
                    {
                        foreach (DataSetStruct.ElementRelationsRow row in relations.Rows)
                        {
                            row.Delete();
                        }
                        // One save removes all matched relations of every listed target at once.
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", relations));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
                result.AddInfo("Nie można usunąć relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }
            return result;
        }

        /// <summary>
        /// Dodaje nową relację pomiędzy dwoma obiektami
        /// </summary>
        /// <param name="relationTypeId">ID typu relacji</param>
        /// <param name="ElementId1">ID pierwszego elementu w realcji</param>
        /// <param name="ElementId2">ID drugiego elementu w realcji</param>
        /// <param name="relation">Dodana relacja</param>
        public static IResult AddRelation( IIdentifier relationTypeId, IIdentifier ElementId1, IIdentifier ElementId2, out IElementRelations relation )
        {
            // The out parameter is set first, so it is null on any path that does not assign it
            // below.
            relation = null;
		    IList<IElementRelations> relations;
			// A single-element array turns the one-target add into a call to AddRelations. Its
			// result is returned unchanged.
			IResult result = AddRelations(relationTypeId, ElementId1, new IIdentifier[] { ElementId2 }, out relations);
			if (!result.Success)
			{
				return result;
			}
			// A relation is handed out only when exactly one was returned. A null list or any
			// other count leaves relation null, even when result reports success.
			if (relations != null && relations.Count == 1)
			{
				relation = relations[0];
			}
			return result;
        }
	}
}
