/*
 * Manages the links between a structure and element relations. It can add relations, and when it
 * does it also keeps a per-structure record of each relation type. It can read the linked
 * relations or their types, and remove links one at a time, all at once, by relation type, or by
 * element and type. Every path validates its parameters and calls Initialize, and each change must
 * first pass CanChangeStruct with DataChangeType.Modify. Data work runs inside
 * FApplication.AcquireStateLockIf(ApplicationState.Loaded), exceptions from it are recorded in the
 * returned IResult, and writes go out as typed DataSetStruct tables through the
 * EVRIVIKReservedCommandSave request.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;


namespace Lorvomex.Common.StructTree.Struct
{

    #region FStructures Class

    /// <summary>
    /// Udostępnia metody do zarządzania strukturami w aplikacji.
    /// </summary>
    public static partial class FStructures
    {
        /// <summary>
        /// Dodaje relację do struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="relationId">Identyfikator relacji.</param>
        /// <returns>Rezultat dodania relacji do struktury.</returns>
        public static IResult AddRelation(IIdentifier structureId, IIdentifier relationId)
        {
            // Validation messages gather here, but on the normal path the result of addRelation is
            // returned in place of this one. These messages therefore reach the caller only when
            // GetRelation fails or an exception is caught.
            var result = EVRIVIKParamsValidator.Validate(Resources.FStructures_AddRelation, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId),
                new CParamValidator(nameof(relationId), relationId),
            });
            try
            {
                // The disposable from AcquireStateLockIf is held across both the relation lookup
                // and the write. The using block releases it on every exit, including the early
                // return.
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    IElementRelations relation = null;
                    // GetRelation resolves the identifier to the IElementRelations object whose Id
                    // and RelationTypeId addRelation reads. Its messages join the result, and a
                    // failure ends the call here.
                    result.Add(FRelations.GetRelation(relationId, out relation));
                    if (!result.Success) return result;
                    // The single relation is wrapped in a one-element array, so both public entry
                    // points share addRelation.
                    return addRelation(structureId, new IElementRelations[] { relation });
                }
            }
            catch (Exception e) { result.Add(e); }
            return result;
        }
        /// <summary>
        /// Dodaje relacje do struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="relationIds">Identyfikatory relacji.</param>
        /// <returns>Rezultat dodania relacji do struktury.</returns>
        public static IResult AddRelations(IIdentifier structureId, IEnumerable<IElementRelations> relationIds)
        {
            // As in AddRelation, these messages are returned only when an exception is caught;
            // otherwise addRelation's own result goes back.
            var result = EVRIVIKParamsValidator.Validate(Resources.FStructures_AddRelations, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId),
                new CParamValidator(nameof(relationIds), relationIds)
            });
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // The items are passed through as they are; addRelation enumerates them once
                    // and reads Id and RelationTypeId from each.
                    return addRelation(structureId, relationIds);
                }
            }
            catch (Exception e) { result.Add(e); }
            return result;
        }
        /// <summary>
        /// Writes one new StructureRelations row per item, and at most one StructureRelationTypes
        /// row per distinct relation type not yet stored for the structure. Both tables are saved
        /// in one transaction scope. Example: three relations of types A, A and B, on a structure
        /// that already has type A stored, give three link rows and one type row for B.
        /// </summary>
        private static IResult addRelation(IIdentifier structureId, IEnumerable<IElementRelations> relationIds)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresAddRelation, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId),
                new CParamValidator(nameof(relationIds), relationIds),
            });

            // The second validation reads structureId.GuidId, so it runs only when the first
            // validation succeeded.
            if (result.Success)
                result.Add(EVRIVIKParamsValidator.Validate(Resources.StructuresAddRelation, new IParamValidator[]
                {
                    new CParamValidator(nameof(structureId) + ".GuidId", structureId.GuidId, Guid.Empty)
                }));

            // Any validation failure adds the invalid-parameters info and returns before
            // Initialize or any data access.
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_AddRelationInvalidParameters);
                return result;
            }

            // A failed Initialize adds the not-initialized info and stops before the modify check
            // or any write.
            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_AddRelationServiceNotInitialized);
                return result;
            }

            // CanChangeStruct decides whether the structure may be modified. A refusal returns
            // before the transaction scope opens, so nothing is written.
            result.Add(CanChangeStruct(structureId, DataChangeType.Modify));
            if (!result.Success)
                return result;


            try
            {
                // ts.Complete is reached only when both saves succeed. An early return or an
                // exception disposes the scope without it.
                using (var ts = new TransScope(System.Transactions.TransactionScopeOption.Required))
                {

                    // srt collects the new link rows. ltypes remembers the type GUIDs already
                    // handled in this call. rtypes holds both the type rows read from the database
                    // and the new ones.
                    var srt = new DataSetStruct.StructureRelationsDataTable();
                    var ltypes = new List<Guid>();
                    var rtypes = new DataSetStruct.StructureRelationTypesDataTable();

                    foreach (var id in relationIds)
                    {
                        var r = srt.NewStructureRelationsRow();
                        // Each link gets a fresh GUID, and no existing link is looked up first.
                        // Passing the same relation twice, or adding one that is already linked,
                        // yields another row.
                        r.Guid = Guid.NewGuid();
                        r.StructureGuid = structureId.GuidId;
                        r.ElementRelationsGuid = id.Id.GuidId;
                        srt.Rows.Add(r);

                        // ltypes makes the type lookup run once per distinct type in this call, so
                        // two relations of the same type cause one read and at most one new type
                        // row.
                        if (!ltypes.Contains(id.RelationTypeId.GuidId))
                        {
                            ltypes.Add(id.RelationTypeId.GuidId);
                            // Example: with one type row already in rtypes (count 1), a read for
                            // type B that finds a stored row raises the count to 2 and no row is
                            // added. A read that finds nothing leaves the count at 1, so a new B
                            // row follows.
                            int knownTypes = rtypes.Count;
                            // The read fills rtypes, the same table that collects new type rows,
                            // so a type already linked to the structure comes back as a loaded
                            // row. Messages from the read are added to the result.
                            result.Add(DALFExec.ExecuteCmd(DALMaker.
                                                MakeReadRequest(rtypes, new CCondition(rtypes.RelationTypeGuidColumn, id.RelationTypeId.GuidId), new CCondition(rtypes.StructureGuidColumn, structureId.GuidId))));
                            // A new StructureRelationTypes row is added only when the lookup
                            // succeeded and found no row of this type for the structure.
                            if (result.Success && rtypes.Count == knownTypes)
                            {
                                var r1 = rtypes.NewStructureRelationTypesRow();
                                r1.Guid = Guid.NewGuid();
                                r1.RelationTypeGuid = id.RelationTypeId.GuidId;
                                r1.StructureGuid = structureId.GuidId;
                                rtypes.AddStructureRelationTypesRow(r1);
                            }
                        }
                    }

                    // The link rows are saved first. If that save fails, the type rows are never
                    // sent and the scope is left uncompleted.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", srt)));
                    if (!result.Success)
                        return result;
                    // Completing the scope also depends on this second save succeeding.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", rtypes)));
                    if (result.Success)
                        ts.Complete();
                }
            }
            catch (Exception e)
            {
                // Exceptions from the reads, the saves or the scope are recorded in the result
                // with an extra info message instead of reaching the caller.
                result.Add(e);
                result.AddInfo(Resources.FStructures_AddRelationUnexpectedException);
            }
            return result;
        }
        /// <summary>
        /// Pobiera wszystkie relacje należące do struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="relations">Lista znalezionych relacji.
        /// <br/>Uwaga: gdy podczas wykonywania operacji wystąpi wyjątek
        /// lub zostanie wykryty problem, właściwość będzie miała wartość NULL.</param>
        /// <returns>Rezultat pobrania relacji.</returns>
        public static IResult GetRelations(IIdentifier structureId, out DataSetStruct.ElementRelationsDataTable relations)
        {
            // This is a read only, so unlike the modifying methods it does not call
            // CanChangeStruct.
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresGetRelations, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId)
            });
            // relations is set to null before any check, so every early return hands out null.
            relations = null;
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_GetRelationsInvalidParameters);
                return result;
            }

            // A failed Initialize adds the not-initialized info and returns with relations still
            // null.
            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_GetRelationsServiceNotInitialized);
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // A fresh table is created on each call. If the join read fails it stays empty
                    // rather than null, while an exception resets it to null below.
                    relations = new DataSetStruct.ElementRelationsDataTable();
                    var ds = new DataSetStruct();

                    // The join matches ElementRelations.Guid with
                    // StructureRelations.ElementRelationsGuid, selects only ElementRelations
                    // columns, and filters on the structure GUID. The result is the relations
                    // linked to this structure.
                    var dd = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(ds.ElementRelations,
                                                                              DALMaker.MakeSelectItems(new System.Data.DataTable[] { ds.ElementRelations }, new[] { ds.StructureRelations }),
                                                                new IJoinCriteria[] { new CJoinCriteria(ds.ElementRelations.GuidColumn, ds.StructureRelations.ElementRelationsGuidColumn) },
                                                                new ICondition[] { new CCondition(ds.StructureRelations.StructureGuidColumn, structureId.GuidId) }));
                    if (dd.Success)
                    {
                        // The join result comes back in a table named LastJoinRead, and Merge
                        // copies its rows into the typed table by column name.
                        var dt = dd.ResultDataSet.Tables["LastJoinRead"];
                        relations.Merge(dt);
                    }
                    // The read's outcome goes to result.Check only after the merge attempt, so the
                    // table is already filled or left empty when the result is set.
                    result.Check(dd);
                }
            }
            catch (Exception e)
            {
                relations = null;
                result.Add(e);
                result.AddInfo(Resources.FStructures_GetRelationsUnexpectedException);
            }
            return result;
        }
        /// <summary>
        /// Pobiera wszystkie relacje należące do struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="structureRelations">Lista identyfikatorów znalezionych relacji.
        /// <br/>Uwaga: gdy podczas wykonywania operacji wystąpi wyjątek
        /// lub zostanie wykryty problem, kolekcja może być niepełna lub mieć wartość NULL.</param>
        /// <returns>Rezultat pobrania relacji.</returns>
        public static IResult GetRelations(IIdentifier structureId, out IList<IIdentifier> structureRelations)
        {
            // Assigned null first, so invalid input or a failed Initialize yields null. Unlike the
            // table overload, invalid parameters return without an info message.
            structureRelations = null;
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresGetRelations2, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId)
            });
            if (!result.Success) return result;

            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_GetRelationsServiceNotInitialized);
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // The list is created before the inner call. If that call fails, this empty
                    // list is returned, not null.
                    structureRelations = new List<IIdentifier>();

                    DataSetStruct.ElementRelationsDataTable rels = null;
                    // Reuses the table overload, which repeats validation and Initialize and calls
                    // AcquireStateLockIf again while this call holds its own.
                    result.Add(GetRelations(structureId, out rels));
                    if (!result.Success) return result;
                    // Each row becomes a CIdentifier built from its RelationId and Guid, in the
                    // order the join read returned them.
                    for (int r = 0; r < rels.Count; r++)
                        structureRelations.Add(new CIdentifier(rels[r].RelationId, rels[r].Guid));

                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo(Resources.FStructures_GetRelationsUnexpectedException);
            }
            return result;
        }



        /// <summary>
        /// Pobiera typy relacji związanych z daną strukturą.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="relationTypes">Lista typów relacji.</param>
        /// <returns>Rezultat pobrania typów relacji.</returns>
        public static IResult GetRelationTypes(IIdentifier structureId, out IList<IRelationType> relationTypes)
        {
            // Stays null until the helper assigns it, so any early return leaves it null.
            relationTypes = null;
            var result = EVRIVIKParamsValidator.Validate(Resources.FStructures_GetRelationTypes, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId)
            });
            if (!result.Success) return result;

            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_GetRelationTypesServiceNotInitialized);
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // _GetRelationTypesByStructureRelations does the lookup and fills
                    // relationTypes, and its messages are added to this result.
                    result.Add(_GetRelationTypesByStructureRelations(structureId, out relationTypes));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo(Resources.FStructures_GetRelationTypesUnexpectedException);
            }
            return result;
        }



        /// <summary>
        /// Usuwa relację z struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="relationId">Identyfikator relacji.</param>
        /// <returns>Rezultat usunięcia relacji ze struktury.</returns>
        /// <remarks>Jeśli relacja nie istnieje w strukturze, metoda zwraca informację sukcesu.</remarks>
        public static IResult RemoveRelation(IIdentifier structureId, IIdentifier relationId)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveRelation, new IParamValidator[]
            {
                new CParamValidator(nameof(relationId), relationId),
                new CParamValidator(nameof(structureId), structureId)
            });
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationInvalidParameters);
                return result;
            }

            // A failed Initialize returns before CanChangeStruct is asked.
            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationServiceNotInitialized);
                return result;
            }

            // CanChangeStruct is checked before any read, so a refused structure is never queried
            // for links.
            result.Add(CanChangeStruct(structureId, DataChangeType.Modify));
            if (!result.Success)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    var dataTable = new DataSetStruct.StructureRelationsDataTable();

                    // The match uses ElementRelationsGuid, which addRelation fills from the
                    // relation's Id.GuidId, so relationId must carry that same GUID.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable,
                        new CCondition(dataTable.StructureGuidColumn, structureId.GuidId),
                        new CCondition(dataTable.ElementRelationsGuidColumn, relationId.GuidId))));
                    // Only the first matching row is deleted. If the structure holds the same
                    // relation in several rows, the rest remain. When no row matches, nothing is
                    // saved and the result is returned as it stands.
                    if (dataTable.Count != 0)
                    {
                        dataTable[0].Delete();
                        // Delete only marks the row, and the save request sends the deletion. No
                        // transaction scope surrounds this write.
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dataTable)));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo(Resources.FStructures_RemoveRelationUnexpectedException);
            }
            return result;
        }
        /// <summary>
        /// Usuwa wszystkie relacje z całej struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <returns>Rezultat usunięcia relacji ze struktury.</returns>
        public static IResult RemoveAllRelations(IIdentifier structureId)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveAllRelations, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId)
            });
            if (!result.Success)
            {
                // Reuses the RemoveRelation info messages for invalid parameters and, below, for a
                // failed Initialize.
                result.AddInfo(Resources.FStructures_RemoveRelationInvalidParameters);
                return result;
            }

            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationServiceNotInitialized);
                return result;
            }

            result.Add(CanChangeStruct(structureId, DataChangeType.Modify));
            if (!result.Success)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    var dataTable = new DataSetStruct.StructureRelationsDataTable();

                    // The only filter is the structure GUID, so every link row of the structure is
                    // read.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable,
                                                                            new CCondition(dataTable.StructureGuidColumn, structureId.GuidId))));
                    // A failed read returns before any row is marked for deletion.
                    if (!result.Success) return result;
                    if (dataTable.Rows.Count > 0)
                    {
                        // All rows are marked in one pass and sent in a single save request.
                        for (int r = 0; r < dataTable.Rows.Count; r++)
                            dataTable.Rows[r].Delete();
                        // Only StructureRelations rows are affected; the structure's
                        // StructureRelationTypes rows are not touched.
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dataTable)));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo(Resources.FStructures_RemoveRelationUnexpectedException);
            }
            return result;
        }
        /// <summary>
        /// Usuwa wszystkie relacje danego typu z całej struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="relationTypeId">Identyfikator typu relacji.</param>
        /// <returns>Rezultat usunięcia relacji ze struktury.</returns>
        public static IResult RemoveAllRelationsByType(IIdentifier structureId, IIdentifier relationTypeId)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveAllRelations, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId),
                new CParamValidator(nameof(relationTypeId), relationTypeId)
            });
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationInvalidParameters);
                return result;
            }

            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationServiceNotInitialized);
                return result;
            }

            result.Add(CanChangeStruct(structureId, DataChangeType.Modify));
            if (!result.Success)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    // The four typed tables supply columns for the join. dt, the
                    // StructureRelations table, is also the target that receives the matching rows
                    // and then deletes them.
                    var dtr = new DataSetStruct.ElementRelationsDataTable();
                    var dt = new DataSetStruct.StructureRelationsDataTable();
                    var ds = new DataSetStruct.StructuresDataTable();
                    var drt = new DataSetStruct.RelationTypeDataTable();
                    // Every StructureRelations column is selected, so the rows read back have the
                    // full shape of dt.
                    var rc = new CResultColumn[dt.Columns.Count];
                    for (int c = 0; c < dt.Columns.Count; c++)
                        rc[c] = new CResultColumn(dt.Columns[c]);
                    var jc = new List<CJoinCriteria>();
                    // The structure is matched through a condition from MakeIdentifierCondition
                    // over StructureId and Guid, attached to the join rather than to a filter on
                    // dt.
                    jc.Add(new CJoinCriteria(dt.StructureGuidColumn, ds.GuidColumn, DALMaker.MakeIdentifierCondition(structureId, ds.StructureIdColumn, ds.GuidColumn)));
                    // This join reaches ElementRelations, whose RelationTypeId is needed for the
                    // type join below.
                    jc.Add(new CJoinCriteria(dt.ElementRelationsGuidColumn, dtr.GuidColumn));
                    // The join to RelationType limits the result to relations of the given type.
                    jc.Add(new CJoinCriteria(dtr.RelationTypeIdColumn, drt.RelationTypeIdColumn, DALMaker.MakeIdentifierCondition(relationTypeId, drt.RelationTypeIdColumn, drt.GuidColumn)));
                    // No separate conditions are passed (null); all filtering sits in the join
                    // criteria.
                    var dd = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dt, rc, jc.ToArray(), null));
                    // Rows are deleted only when the join read succeeded and returned at least one
                    // link.
                    if (dd.Success)
                    {
                        // The LastJoinRead rows are merged into dt, then each one is marked
                        // deleted and the table is saved in one request.
                        dt.Merge(dd.ResultDataSet.Tables["LastJoinRead"]);
                        if (dt.Count > 0)
                        {
                            for (int r = 0; r < dt.Rows.Count; r++)
                                dt.Rows[r].Delete();
                            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt)));
                            if (!result.Success) return result;
                        }
                    }
                    ;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo(Resources.FStructures_RemoveRelationUnexpectedException);
            }
            return result;
        }
        /// <summary>
        /// Usuwa wszystkie relacje danej jednostki i danego typu z całej struktury.
        /// </summary>
        /// <param name="structureId">Identyfikator struktury.</param>
        /// <param name="elementId">Identyfikator jednostki.</param>
        /// <param name="relationTypeId">Identyfikator typu relacji.</param>
        /// <returns>Rezultat usunięcia relacji ze struktury.</returns>
        public static IResult RemoveAllRelationsByElement(IIdentifier structureId, IIdentifier elementId, IIdentifier relationTypeId)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.StructuresRemoveAllRelations, new IParamValidator[]
            {
                new CParamValidator(nameof(structureId), structureId),
                new CParamValidator(nameof(elementId), elementId),
                new CParamValidator(nameof(relationTypeId), relationTypeId)
            });
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationInvalidParameters);
                return result;
            }

            result.Check(Initialize());
            if (!result.Success)
            {
                result.AddInfo(Resources.FStructures_RemoveRelationServiceNotInitialized);
                return result;
            }

            result.Add(CanChangeStruct(structureId, DataChangeType.Modify));
            if (!result.Success)
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.Loaded))
                {
                    var dtr = new DataSetStruct.ElementRelationsDataTable();
                    var dt = new DataSetStruct.StructureRelationsDataTable();
                    var ds = new DataSetStruct.StructuresDataTable();
                    var drt = new DataSetStruct.RelationTypeDataTable();
                    var rc = new CResultColumn[dt.Columns.Count];
                    for (int c = 0; c < dt.Columns.Count; c++)
                        rc[c] = new CResultColumn(dt.Columns[c]);
                    var jc = new List<CJoinCriteria>();
                    // The structure is matched through its identifier in the join, in the same way
                    // as RemoveAllRelationsByType.
                    jc.Add(new CJoinCriteria(dt.StructureGuidColumn, ds.GuidColumn, DALMaker.MakeIdentifierCondition(structureId, ds.StructureIdColumn, ds.GuidColumn)));
                    // c1 and c2 match the element on either side of a relation, ElementGuid1 or
                    // ElementGuid2, joined with Or. A relation is selected whichever end the
                    // element holds.
                    CCondition c1 = new CCondition(dtr.ElementGuid1Column, elementId.GuidId),
                               c2 = new CCondition(Lorvomex.Common.Defs.SSLogic.Or, dtr.ElementGuid2Column, Lorvomex.Common.Defs.SSOperationType.Equal, elementId.GuidId);
                    // The combined element condition sits on the join from StructureRelations to
                    // ElementRelations, so only links to relations touching the element survive.
                    jc.Add(new CJoinCriteria(dt.ElementRelationsGuidColumn, dtr.GuidColumn, new CCondition(c1, c2)));
                    // With the type join added, a link is read only when its relation both
                    // involves the element and has the given type.
                    jc.Add(new CJoinCriteria(dtr.RelationTypeIdColumn, drt.RelationTypeIdColumn, DALMaker.MakeIdentifierCondition(relationTypeId, drt.RelationTypeIdColumn, drt.GuidColumn)));
                    var dd = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(dt, rc, jc.ToArray(), null));
                    if (dd.Success)
                    {
                        // This is the same merge, mark and save sequence as
                        // RemoveAllRelationsByType, applied to the narrower set of rows.
                        dt.Merge(dd.ResultDataSet.Tables["LastJoinRead"]);
                        if (dt.Count > 0)
                        {
                            for (int r = 0; r < dt.Rows.Count; r++)
                                dt.Rows[r].Delete();
                            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt)));
                            if (!result.Success) return result;
                        }
                    }
                    ;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
                result.AddInfo(Resources.FStructures_RemoveRelationUnexpectedException);
            }
            return result;
        }
    }

    #endregion FStructures Class
}
