/*
 * Reads, saves and deletes relation types kept in the RelationType table of DataSetStruct, as part
 * of the static FRelations class. Most public methods follow one order: validate parameters,
 * require FRelations.Initialize to succeed, then do the DAL work inside
 * FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn), adding every outcome and caught
 * exception to a CResult that is returned. Lookups by name, identifier, guid or class each build
 * one condition, pass it to _GetTypeRelations, and take either the first row or all rows from the
 * returned enumerable. Save checks whether the identifier already exists and then calls either
 * _ModifyTypeRelation or _AddTypeRelation. DeleteTypeRelation removes the type row, and optionally
 * its element relations and structure relation-type rows, inside one TransScope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.DAL;
using System.Transactions;

namespace Lorvomex.Common.StructTree.Struct
{
    using Lorvomex.Common.Application;
    using Lorvomex.Common.Defs;

    /// <summary>
    /// Struct utility class handling the <see cref="IRelationType"/> objects.
    /// </summary>
    public static partial class FRelations
    {
        #region Private Functions

        /// <summary>
        /// Getting the element relations types. Private helper function used in public functions
        /// such as <see cref="GetTypeRelations"/>.
        /// Returns the <see cref="Lorvomex.Common.Defs.IResult"/> which has the <see cref="Lorvomex.Common.Defs.IResult.IrInformation"/>
        /// flag set. After execution the caller must close the returned <see cref="Lorvomex.Common.DAL.DALDataReader"/>.
        /// </summary>
        /// <param name="dr">Contains the reader instance. On error returns <see langword="null"/>.
        /// The caller must close this reader instance.</param>
        /// <param name="maxRowsCount">Maximum number of rows to retrieve from the database.</param>
        /// <param name="xtraResultColumns">The extra result columns which should be loaded with the root
        /// element type data.</param>
        /// <param name="xtraJoins">Extra join criteria.</param>
        /// <param name="xtraConditions">Extra conditions for the query.</param>
        /// <param name="xtraOrderedCols">Extra ordering criteria for the query.</param>
        /// <returns>The list of loaded element relations types objects.</returns>
        private static IResult _GetTypeRelationsReader(out DALDataReader dr, int maxRowsCount,
                                                       IEnumerable<DAL.IResultColumn> xtraResultColumns,
                                                       IEnumerable<DAL.IJoinCriteria> xtraJoins,
                                                       IEnumerable<DAL.ICondition> xtraConditions,
                                                       IEnumerable<DAL.IOrderedCol> xtraOrderedCols)
        {
            // dr is assigned only at the end and only when execution succeeded, so on any failure
            // the caller gets a null reader along with the failed result.
            dr = null;
            CResult lRes = new CResult("_GetTypeRelationsReader");
            // One DataSetStruct instance backs the whole request; the extra joins, conditions and
            // order columns are all bound against this same instance, so their columns belong to
            // the tables the request reads.
            DataSetStruct lDss = new DataSetStruct();

            // Result columns come from the RelationType table, so each row read describes one
            // relation type.
            var lResCols = CDALRequest.GetResCols(lDss.RelationType);
            var lJCoReq = new List<IJoinCriteria>();

            // A null xtraJoins leaves the join list empty rather than null, and the request then
            // carries no joins.
            if (xtraJoins != null)
            {
                IJoinCriteria[] lJCoReqXtra;
                // ReferJoins produces an array bound to lDss from the caller's joins, and that
                // array is appended to the list handed to the request.
                DALMaker.ReferJoins(lDss, xtraJoins, out lJCoReqXtra);
                lJCoReq.AddRange(lJCoReqXtra);
            }

            var lCoReq = new List<ICondition>();

            // Conditions follow the same pattern: null input yields an empty condition list.
            if (xtraConditions != null)
            {
                ICondition[] lCoReqXtra;
                DALMaker.ReferConditionsColumns(lDss, xtraConditions, out lCoReqXtra);
                lCoReq.AddRange(lCoReqXtra);
            }

            // Unlike joins and conditions, the ordering stays null when no extra order columns are
            // given, and null is passed straight to the request.
            IOrderedCol[] lOrCoReq = null;

            if (xtraOrderedCols != null)
            {
                DALMaker.ReferOrderColumns(lDss, xtraOrderedCols, out lOrCoReq);
            }

            // ResultSetModifiers.DataReader asks for a reader over the results instead of a filled
            // table.
            var lDRReq = new CDALRequest(lDss.RelationType, lDss, lResCols, lJCoReq, lCoReq, lOrCoReq, null, null,
                                         ResultSetModifiers.DataReader);

            // Only a positive maxRowsCount limits the read. For example, 50 sets RowsToRetrieve to
            // 50, while 0 or a negative value leaves the request's own setting untouched.
            if (maxRowsCount > 0)
            {
                lDRReq.RowsToRetrieve = maxRowsCount;
            }

            var lDRes = DALFExec.ExecuteCmd(lDRReq);
            // Check merges the execution outcome into lRes, so lRes.Success below reflects the
            // database call.
            lRes.Check(lDRes);

            if (lRes.Success)
            {
                // The open reader passes to the caller here, and the caller must close it.
                dr = lDRes.DataReader;
            }

            return lRes;
        }

        #endregion Private Functions

        /// <summary>
        /// Reads the element relation types from the database.
        /// The function reads list of element relation types matching given search criteria.
        /// </summary>
        /// <param name="relationTypesList">Read element relations types.</param>
        /// <param name="joins">Custom joins to apply to the query.</param>
        /// <param name="conditions">Conditions to apply to the query.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult GetTypeRelations(out IList<IRelationType> relationTypesList,
                                               ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions)
        {
            CResult lRes = new CResult("GetTypeRelationsReader");
            relationTypesList = null;

            // Initialize must succeed before any query. Its result is folded into lRes, which is
            // then tested directly as the condition below.
            lRes.Check(FRelations.Initialize());

            // Check step
            if (lRes)
            {
                try
                {
                    // The DAL work runs inside the disposable returned by AcquireStateLockIf for
                    // the FirmLoggedOn state. Leaving the using block, normally or by exception,
                    // disposes it.
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        // The caller's joins and conditions go to _GetTypeRelations unchanged,
                        // including when they are null.
                        lRes.Add(_GetTypeRelations(out DREnumerable<CRelationType> relationTypes, joins, conditions));

                        // The out list is created only when the query succeeded and produced an
                        // enumerable. A failure leaves relationTypesList null, while a successful
                        // query with no matching rows yields an empty list.
                        if (lRes.Success && relationTypes != null)
                        {
                            relationTypesList = new List<IRelationType>();

                            // The enumerable is disposed once every element has been copied into
                            // the list the caller receives.
                            using (relationTypes)
                            {
                                foreach (var relationType in relationTypes)
                                {
                                    relationTypesList.Add(relationType);
                                }
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    // The exception is not rethrown. It goes into the result's exception
                    // collection with an info message, so callers must inspect the returned
                    // IResult.
                    lRes.Add(x);
                    lRes.AddInfo("Nie można odczytać typów relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
                }
            }
            else
            {
                // Reached when Initialize failed. No query is attempted and relationTypesList
                // stays null.
                lRes.AddInfo("Nie można odczytać typów relacji gdyż serwis relacji nie jest zainicjowany");
            }

            return lRes;
        }

        /// <summary>
        /// Gets the type relation by the type name.
        /// </summary>
        /// <param name="name">The name of the element relation type.</param>
        /// <param name="outRelationType">Relation type.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult GetTypeRelation(string name, out IRelationType outRelationType)
        {
            // The validator receives the name together with null and string.Empty. When it reports
            // failure, the method returns at once with outRelationType still null.
            CResult lRes = EVRIVIKParamsValidator.Validate(Resources.GetTypeRelation,
                new CParamValidator(nameof(name), name, null, string.Empty));

            outRelationType = null;

            // Check step
            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż nie określono nazwy typu");
                return lRes;
            }

            lRes.Check(FRelations.Initialize());

            // Check step
            if (!lRes)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż serwis relacji nie jest zainicjowany");
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Perform the query
                    var lTde = new DataSetStruct.RelationTypeDataTable();
                    // The lookup is a single equality condition on the Name column. The fresh
                    // RelationTypeDataTable serves only to supply that column.
                    var lCoReq = new List<ICondition>() {new CCondition(lTde.NameColumn, name)};
                    lRes.Add(_GetTypeRelations(out DREnumerable<CRelationType> rt, null, lCoReq));

                    if (lRes.Success && rt != null)
                    {
                        using (rt)
                        {
                            // Only the first row produced is taken, and break stops the
                            // enumeration. Other types with the same name are ignored, and when
                            // none matches, outRelationType stays null with no warning added.
                            foreach (var rts in rt)
                            {
                                outRelationType = rts;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Nie można odczytać typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Gets the type relations.
        /// The private helper function used in remoting functions.
        /// </summary>
        /// <param name="typeId">Type id.</param>
        /// <param name="relationType">Type relation.</param>
        /// <returns>The SCTools operation result value.</returns>
        private static IResult _GetTypeRelation(IIdentifier typeId, out IIdentifiable relationType)
        {
            // Delegates to the public identifier overload and returns the found IRelationType
            // through the wider IIdentifiable out parameter, which is null when nothing was found.
            IResult lRes = GetTypeRelation(typeId, out IRelationType lIRt);

            relationType = lIRt;

            return lRes;
        }

        /// <summary>
        /// Gets the type relation by the type id.
        /// </summary>
        /// <param name="idTypu">The id of the element relation type.</param>
        /// <param name="outRelationType">Relation type.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult GetTypeRelation(IIdentifier idTypu, out IRelationType outRelationType)
        {
            // The identifier is validated before the lookup. On failure an info message is added
            // and outRelationType stays null.
            CResult lRes = EVRIVIKParamsValidator.Validate(Resources.GetTypeRelation,
                new CParamValidator(nameof(idTypu), idTypu, null, string.Empty));

            outRelationType = null;

            // Check step
            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż nie określono identyfikatora typu");
                return lRes;
            }

            lRes.Check(FRelations.Initialize());

            // Check step
            if (!lRes)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż serwis relacji nie jest zainicjowany");
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Perform the query
                    var lTde = new DataSetStruct.RelationTypeDataTable();
                    var lCoReq = new List<ICondition>();

                    // The condition is built from the identifier together with both the
                    // RelationTypeId and Guid columns of the table, rather than from one fixed
                    // column.
                    lCoReq.Add(DALMaker.MakeIdentifierCondition(idTypu, lTde.RelationTypeIdColumn, lTde.GuidColumn));

                    lRes.Add(_GetTypeRelations(out DREnumerable<CRelationType> rt, null, lCoReq));

                    if (lRes.Success && rt != null)
                    {
                        using (rt)
                        {
                            // As in the name lookup, the first row wins and the enumeration stops.
                            foreach (var rts in rt)
                            {
                                outRelationType = rts;
                                break;
                            }

                            // Unlike the lookup by name, an empty result here adds a
                            // RelationTypeNotFoundWarning carrying the requested identifier.
                            // Returning from inside the using blocks still disposes the enumerable
                            // and the lock.
                            if (outRelationType == null)
                            {
                                lRes.Add(new RelationTypeNotFoundWarning(idTypu));
                                return lRes;
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Nie można odczytać typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Gets the type relation by its guid.
        /// </summary>
        /// <param name="typeGuid">The guid of the relation type.</param>
        /// <param name="outRelationType">Relation type.</param>
        /// <returns>More information in SCTools error code.</returns>
        public static IResult GetTypeRelationByGuid(Guid typeGuid, out IRelationType outRelationType)
        {
            CResult lRes = EVRIVIKParamsValidator.Validate(Resources.GetTypeRelation,
                new CParamValidator(nameof(typeGuid), typeGuid, Guid.Empty, string.Empty));

            outRelationType = null;

            // Check step
            if (!lRes.Success)
            {
                // The failure messages here and in the class lookup below are the same text as
                // each other.
                lRes.AddInfo("Nie można odczytać typu relacji gdyż nie określono guid'a typu");
                return lRes;
            }

            lRes.Check(FRelations.Initialize());

            // Check step
            if (!lRes)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż serwis relacji nie jest zainicjowany");
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Perform the query
                    var lTde = new DataSetStruct.RelationTypeDataTable();
                    // The guid is matched directly against the Guid column, with no integer id
                    // involved.
                    var lCoReq = new List<ICondition>() {new CCondition(lTde.GuidColumn, typeGuid)};
                    lRes.Add(_GetTypeRelations(out DREnumerable<CRelationType> rt, null, lCoReq));

                    if (lRes.Success && rt != null)
                    {
                        using (rt)
                        {
                            foreach (var rts in rt)
                            {
                                outRelationType = rts;
                                break;
                            }

                            if (outRelationType == null)
                            {
                                // The warning gets a CIdentifier wrapping only the guid, so it
                                // carries the same identifier type as the id overload's warning.
                                lRes.Add(new RelationTypeNotFoundWarning(new CIdentifier(typeGuid)));
                                return lRes;
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Nie można odczytać typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }
            /// <summary>
            /// Gets the element relation types of given class.
            /// </summary>
            /// <param name="classGuid">The guid of the class.</param>
            /// <param name="outRelationTypes">The relation types list.</param>
            /// <returns>The list of outRelationTypes objects.</returns>
        internal static IResult GetTypeRelationsByClassGuid(Guid classGuid, out IList<IRelationType> outRelationTypes)
        {
            // The class guid goes through the same validator pattern but under its own resource
            // label.
            CResult lRes = EVRIVIKParamsValidator.Validate(Resources.GetTypeRelationsByClassGuid,
                new CParamValidator(nameof(classGuid), classGuid, Guid.Empty, string.Empty));

            outRelationTypes = null;

            // Check step
            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż nie określono guid'a typu");
                return lRes;
            }

            lRes.Check(FRelations.Initialize());

            // Check step
            if (!lRes)
            {
                lRes.AddInfo("Nie można odczytać typu relacji gdyż serwis relacji nie jest zainicjowany");
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Perform the query
                    var lTde = new DataSetStruct.RelationTypeDataTable();
                    // Filters on the ClassId column, so every relation type bound to that class is
                    // returned, not just the first.
                    var lCoReq = new List<ICondition>() {new CCondition(lTde.ClassIdColumn, classGuid)};
                    lRes.Add(_GetTypeRelations(out DREnumerable<CRelationType> rts, null, lCoReq));

                    if (lRes.Success && rts != null)
                    {
                        // As in GetTypeRelations, the list exists only after a successful query.
                        // No matches give an empty list; a failure leaves null.
                        outRelationTypes = new List<IRelationType>();
                        using (rts)
                        {
                            foreach (var rt in rts)
                            {
                                outRelationTypes.Add(rt);
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Nie można odczytać typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Deletes the element relations type.
        /// </summary>
        /// <param name="idRelationType">The element relations type identifier.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult DeleteTypeRelation(IIdentifier idRelationType)
        {
            // Passes false, so only the relation type row is deleted, and relations and structure
            // entries of that type are not read or changed.
            return DeleteTypeRelation(idRelationType, false);
        }

        /// <summary>
        /// Deletes the element relations type.
        /// </summary>
        /// <param name="idRelationType">The element relations type identifier.</param>
        /// <param name="deleteRelations">Whether the relations of this type are deleted too.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult DeleteTypeRelation(IIdentifier idRelationType, bool deleteRelations)
        {
            // The identifier is validated against null only.
            CResult lRes = EVRIVIKParamsValidator.Validate(Resources.DeleteTypeRelation,
                new CParamValidator(nameof(idRelationType), idRelationType, null));

            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można usunąć typu relacji gdyż nie określono identyfikatora typu");
                return lRes;
            }

            lRes.Check(FRelations.Initialize());

            if (!lRes)
            {
                lRes.AddInfo("Nie można usunąć typu relacji gdyż serwis relacji nie jest zainicjowany");
                return lRes;
            }

            // Check if the element relations type can be deleted
            lRes.Add(CanChangeTypeRelation(idRelationType, DataChangeType.Delete));

            // CanChangeTypeRelation is asked about a Delete change before any database work. When
            // it reports failure, the method returns without opening the transaction.
            if (!lRes.Success)
            {
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    // All reads and deletes below run in one TransScope with the Required option.
                    // scope.Complete is called only when every step succeeded, and each early
                    // return inside leaves the scope without calling it.
                    using (var scope = new TransScope(TransactionScopeOption.Required))
                    {
                        var lTde = new DataSetStruct.RelationTypeDataTable();
                        CCondition lCoReq = null;

                        // Guid is not zero then..
                        if (idRelationType.GuidId != Guid.Empty)
                        {
                            // A non-empty guid takes precedence, so an identifier carrying both a
                            // guid and an integer id is matched by guid alone. Only when the guid
                            // is Guid.Empty is IntId used: an identifier with an empty guid and
                            // IntId 7 reads the row with RelationTypeId 7.
                            lCoReq = new CCondition(lTde.GuidColumn, idRelationType.GuidId);
                        }
                        else
                        {
                            lCoReq = new CCondition(lTde.RelationTypeIdColumn, idRelationType.IntId);
                        }

                        // lTde is both the target of this read and the source of the final save.
                        var lDRReq = DALMaker.MakeReadRequest(lTde, lCoReq);
                        lRes.Add(DALFExec.ExecuteCmd(lDRReq));

                        // No result found
                        if (lTde.Rows.Count < 1)
                        {
                            // Fewer than one row, which also happens when the read itself failed,
                            // adds RelationTypeNotFoundException before anything is changed.
                            lRes.Add(new RelationTypeNotFoundException(idRelationType));
                            return lRes;
                        }

                        // The integer id and guid are captured before Delete, because a deleted
                        // DataRow's current values can no longer be read through its accessors.
                        // The id selects element relations and the guid selects structure
                        // relation-type entries.
                        int lIRti = lTde[0].RelationTypeId;
                        Guid lGuid = lTde[0].Guid;
                        // Delete only marks the row as deleted in the table. Nothing reaches the
                        // database until the save commands at the end.
                        lTde.Rows[0].Delete();

                        // The relations table is created even when deleteRelations is false, so
                        // the later save runs over an empty table.
                        var lDsr3 = new DataSetStruct.ElementRelationsDataTable();

                        if (deleteRelations)
                        {
                            // Element relations are linked to the type by its integer
                            // RelationTypeId.
                            var lCoReqXtra = new CCondition(lDsr3.RelationTypeIdColumn, lIRti);
                            lDRReq = DALMaker.MakeReadRequest(lDsr3, lCoReqXtra);
                            lRes.Add(DALFExec.ExecuteCmd(lDRReq));

                            // Every row read is marked deleted; with no relations of this type,
                            // the loop does nothing.
                            for (int i = 0; i < lDsr3.Count; i++)
                            {
                                lDsr3.Rows[i].Delete();
                            }
                        }

                        // An error from the reads so far stops here, before any save command runs.
                        if (lRes.Error)
                        {
                            return lRes;
                        }

                        var lDtI = new DataSetStruct.StructureRelationTypesDataTable();

                        if (deleteRelations)
                        {
                            // Structure relation-type entries reference the type by guid rather
                            // than integer id, which is why the guid was captured earlier.
                            var lCoReqXtra = new CCondition(lDtI.RelationTypeGuidColumn, lGuid);
                            lDRReq = DALMaker.MakeReadRequest(lDtI, lCoReqXtra);
                            lRes.Add(DALFExec.ExecuteCmd(lDRReq));

                            for (int i = 0; i < lDtI.Count; i++)
                            {
                                lDtI.Rows[i].Delete();
                            }
                        }

                        // Tables are saved in this order: structure relation types, then element
                        // relations, then the relation type row itself. All three results are
                        // merged, and any failure keeps Complete from being called.
                        lRes.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", lDtI));
                        lRes.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", lDsr3));
                        lRes.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", lTde));

                        if (lRes.Success)
                        {
                            scope.Complete();
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // An exception thrown inside the scope skips Complete. It is recorded in the
                // result with an info message instead of propagating.
                lRes.Add(x);
                lRes.AddInfo("Nie można usunąć typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Determines if given element relation type exists.
        /// </summary>
        /// <param name="relationGuid">The element relations type guid.</param>
        /// <param name="exists">Determines if given element relation type exists.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult RelationTypeExistsByGuid(Guid relationGuid, out bool exists)
        {
            // exists stays false unless the read succeeds.
            exists = false;
            var lRes = new CResult("FRelations.RelationTypeExistsByGuid");

            // A failed Initialize returns its own result rather than lRes.
            IResult lIRes = FRelations.Initialize();
            if (lIRes.Error)
            {
                return lIRes;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var lDsrTyrel =
                        new DataSetStruct.RelationTypeDataTable();

                    // Reads every RelationType row with the given guid into a fresh table.
                    lRes.Add(
                        DALFExec.ExecuteCmd(
                            DALMaker.MakeReadRequest(lDsrTyrel, new CCondition(lDsrTyrel.GuidColumn, relationGuid))));

                    if (lRes.Success)
                    {
                        // Exactly one row counts as existing. Zero rows, and also two or more rows
                        // with the same guid, give false.
                        exists = lDsrTyrel.Rows.Count == 1;
                    }
                }
            }
            catch (Exception x)
            {
                // Exceptions are recorded without an info message, and exists keeps its false
                // value.
                lRes.Add(x);
            }

            return lRes;
        }

        /// <summary>
        /// Saves the type relation.
        /// Private helper function used by remoting functions.
        /// </summary>
        /// <param name="rt">Type relation object</param>
        /// <returns>The SCTools operation result value.</returns>
        private static IResult _SaveTypeRelation(IIdentifiable rt)
        {
            // The as cast yields null for an object that is not an IRelationType, and Save then
            // fails its null validation instead of throwing.
            return Save(rt as IRelationType);
        }

        /// <summary>
        /// Saves the specified relation type.
        /// </summary>
        /// <param name="relType">The relation type.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult Save(IRelationType relType)
        {
            // check params
            var lEVRIVIKPara = EVRIVIKParamsValidator.Validate("FRelations.Save(IRelationType relType)", new CParamValidator("relType", relType, null));
            // A null relType returns the validation failure before the second validation touches
            // its properties.
            if (!lEVRIVIKPara.Success)
            {
                return lEVRIVIKPara;
            }
            // Name and Description are each checked against null before any database work.
            lEVRIVIKPara = EVRIVIKParamsValidator.Validate("FRelations.Save(IRelationType relType)",
                new CParamValidator("relType.Name", relType.Name, null), new CParamValidator("relType.Description", relType.Description, null));
            if (!lEVRIVIKPara.Success)
            {
                return lEVRIVIKPara;
            }

            IResult lIres = FRelations.Initialize();
            if (lIres.Error)
            {
                return lIres;
            }

            // The validation result becomes the accumulating result, so its messages stay with the
            // outcome of the save.
            var lRes = lEVRIVIKPara;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    bool result = false;
                    // A type that already has an identifier is looked up by its guid, or by its
                    // integer id when the guid is empty, to decide between update and insert.
                    // When that guid is not in the database, the type is inserted under the same
                    // guid.
                    if (!CIdentifier.IsNullOrEmpty(relType.Id))
                    {
                        if (relType.Id.GuidId != Guid.Empty)
                        {
                            lRes.Check(RelationTypeExistsByGuid(relType.Id.GuidId, out result));
                        }
                        else
                        {
                            var lTdeId = new DataSetStruct.RelationTypeDataTable();
                            lRes.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(lTdeId,
                                DALMaker.MakeIdentifierCondition(relType.Id, lTdeId.RelationTypeIdColumn, lTdeId.GuidColumn))));
                            // result is true only when the read succeeded and returned exactly one
                            // row.
                            result = lRes.Success && lTdeId.Rows.Count == 1;
                        }

                        // A failed existence check returns before either branch, so a database
                        // error is not treated as a missing type and turned into an insert.
                        if (!lRes.Success)
                        {
                            return lRes;
                        }
                    }
                    else
                    {
                        // A type with no identifier gets a fresh guid here. _AddTypeRelation
                        // writes that guid and afterwards replaces Id with one that also carries
                        // the integer id.
                        relType.Id = new CIdentifier(Guid.NewGuid());
                    }

                    // true sends the type to _ModifyTypeRelation. false, including the fresh-guid
                    // case and a guid not yet in the table, goes to _AddTypeRelation.
                    if (result)
                    {
                        lRes.Add(_ModifyTypeRelation(relType));
                    }
                    else
                    {
                        lRes.Add(_AddTypeRelation(relType));
                    }
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
            }

            return lRes;
        }

        /// <summary>
        /// Modifies element relations type. Assumes proper locks are acquired.
        /// </summary>
        /// <param name="relType">Represents the element relations type object.</param>
        /// <returns>The SCTools operation result value.</returns>
        private static IResult _ModifyTypeRelation(IRelationType relType)
        {
            CResult lRes = new CResult("_ModifyTypeRelation(IRelationType relType)");

            // Check if the element type can be changed
            lRes.Add(CanChangeTypeRelation(relType.Id, DataChangeType.Modify));

            // CanChangeTypeRelation must allow a Modify change; otherwise the method returns
            // before reading the row.
            if (!lRes.Success)
            {
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var lTde = new DataSetStruct.RelationTypeDataTable();
                    // The row is located with an identifier condition built from both the
                    // RelationTypeId and Guid columns.
                    ICondition lCoReq = DALMaker.MakeIdentifierCondition(
                        relType.Id, lTde.RelationTypeIdColumn, lTde.GuidColumn);
                    CDALRequest lDRReq = DALMaker.MakeReadRequest(lTde, lCoReq);
                    lRes.Add(DALFExec.ExecuteCmd(lDRReq));

                    if (lTde.Rows.Count < 1)
                    {
                        // No matching row adds RelationTypeNotFoundException and skips the save.
                        lRes.Add(new RelationTypeNotFoundException(relType.Id));
                        return lRes;
                    }

                    var lRt = lTde.Rows[0] as DataSetStruct.RelationTypeRow;
                    // Name and Description are always overwritten from relType.
                    lRt.Description = relType.Description;
                    lRt.Name = relType.Name;

                    // An empty ClassId on the object keeps the stored class, and only a non-empty
                    // one replaces it. For example, an object whose ClassId is Guid.Empty can be
                    // renamed without clearing the stored class.
                    if (relType.ClassId != Guid.Empty)
                    {
                        lRt.ClassId = relType.ClassId;
                    }

                    // The modified row is written back with the same save command the other
                    // methods use.
                    lRes.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", lTde));
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Nie można zmienić właściwości typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Adds element relations type. Assumes proper locks are acquired.
        /// </summary>
        /// <param name="relType">Represents the element relations type object.</param>
        /// <returns>The SCTools operation result value.</returns>
        private static IResult _AddTypeRelation(IRelationType relType)
        {
            CResult lRes = new CResult("_AddTypeRelation(IRelationType relType)");

            // Initialize is checked again here, so this helper fails on its own if the service is
            // not initialised.
            lRes.Check(FRelations.Initialize());

            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można utworzyć nowego typu relacji gdyż serwis relacji nie jest zainicjowany");
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // we want to create new relation between types, so new class must be created
                    if (relType.ClassId == Guid.Empty)
                    {
                        // The generated ClassId is written onto relType itself, so the caller's
                        // object shows the new class after saving.
                        relType.ClassId = Guid.NewGuid();
                    }

                    // Save relation type data
                    var lTde = new DataSetStruct.RelationTypeDataTable();
                    DataSetStruct.RelationTypeRow lTyrel = lTde.NewRelationTypeRow();

                    // The guid comes from relType.Id, which Save has set before calling. The
                    // integer RelationTypeId is not assigned here.
                    lTyrel.Guid = relType.Id.GuidId;
                    lTyrel.Description = relType.Description;
                    lTyrel.Name = relType.Name;
                    lTyrel.ClassId = relType.ClassId;

                    lTde.Rows.Add(lTyrel);
                    lRes.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", lTde));

                    // On a failed save, relType.Id is left as it was.
                    if (lRes.Error)
                    {
                        return lRes;
                    }

                    // After the save, the row's RelationTypeId is read back and combined with the
                    // guid into a new identifier, so relType.Id carries both forms.
                    relType.Id = new CIdentifier(lTyrel.RelationTypeId, lTyrel.Guid);
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Typ relacji nie został utworzony z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Gets the element relations type given element relations.
        /// </summary>
        /// <param name="relationId">Given element relations.</param>
        /// <param name="relationType">The element relations type object.</param>
        /// <returns>The SCTools operation result value.</returns>
        public static IResult GetRelationTypeFromRelation(IIdentifier relationId, out IRelationType relationType)
        {
            relationType = null;

            // The relation identifier is validated against null and CIdentifier.Empty before
            // anything else.
            CResult lRes = EVRIVIKParamsValidator.Validate(Resources.StructuresGetRelations,
                new CParamValidator(nameof(relationId), relationId, null, CIdentifier.Empty));

            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można pobrać typu relacji gdyż nie określono identyfikatora struktury");
                return lRes;
            }

            lRes.Check(FRelations.Initialize());

            if (!lRes.Success)
            {
                lRes.AddInfo("Nie można pobrać typu relacji gdyż serwis struktur nie jest zainicjowany");
                return lRes;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var lDsrRel = new DataSetStruct.ElementRelationsDataTable();
                    var lDsrTyrel = new DataSetStruct.RelationTypeDataTable();

                    // One join read joins RelationType rows to ElementRelations on RelationTypeId.
                    // The identifier condition on the relation's RelationId and Guid columns is
                    // attached to the join, so only the type linked to the requested relation is
                    // selected.
                    IDALResult lDres = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(lDsrTyrel,
                        DALMaker.MakeSelectItems(new DataTable[] { lDsrTyrel }),
                        new CJoinCriteria[]
                            {
                                new CJoinCriteria(lDsrTyrel.RelationTypeIdColumn
                                , lDsrRel.RelationTypeIdColumn,
                                                 SSJoinType.LeftInner, DALMaker.MakeIdentifierCondition(relationId,
                                                 lDsrRel.RelationIdColumn, lDsrRel.GuidColumn))
                            }, null, null, null));

                    if (lDres.Success)
                    {
                        // The join result arrives as the LastJoinRead table of the result dataset
                        // and is merged into the typed RelationType table to get typed rows.
                        DataTable lDtTmp = lDres.ResultDataSet.Tables["LastJoinRead"];
                        lDsrTyrel.Merge(lDtTmp);

                        // Only exactly one row yields a CRelationType. No row, or several rows,
                        // leave relationType null even when the read succeeded.
                        if (lDsrTyrel.Count == 1)
                        {
                            relationType = new CRelationType(lDsrTyrel[0]);
                        }
                    }

                    // The DAL result is merged after the rows are used, so a failed read still
                    // reaches the caller with relationType null.
                    lRes.Check(lDres);
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
                lRes.AddInfo("Nie można pobrać typu relacji z powodu nieoczekiwanego wyjątku. Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return lRes;
        }

        /// <summary>
        /// Creates an empty in-memory CElementRelations under the state lock once Initialize
        /// succeeds. Nothing is read from or written to the database.
        /// </summary>
        public static IResult NewRelation(out IElementRelations iRelation)
        {
            iRelation = null;

            CResult lRes = new CResult(Resources.FRelations_NewRelation);
            lRes.Add(FRelations.Initialize());

            // A failed Initialize returns with iRelation still null.
            if (lRes.Error)
                return lRes;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    iRelation = new CElementRelations();
                }
            }
            catch (Exception x)
            {
                lRes.Add(x);
            }

            return lRes;
        }
    }
}
