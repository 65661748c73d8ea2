/*
 * Reads, checks, creates, changes and deletes structure records through the data-access layer, and
 * keeps each structure's link rows to relation types in step with it. Public entry points validate
 * their arguments, call Initialize, and take the application state lock when a firm is logged on.
 * They then build read or save requests with DALMaker and run them through DALFExec. Failures and
 * caught exceptions are gathered into a CResult that is returned, rather than thrown to the
 * caller. Save picks _ModifyStructure or _AddStructure depending on whether the identifier already
 * has a row, and _ModifyStructure rewrites the row and its relation-type links inside one
 * transaction scope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FStructures
    {
        # region Non interface functions

        #region GetStructuresReader
        /// <summary>
        /// Convenience overload that passes compositeRead as true, so every reader it returns
        /// carries the relation type columns and joins added below.
        /// </summary>
        private static IResult _GetStructuresReader(out DALDataReader dr, int maxRowsCount,
            IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins,
            IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            return _GetStructuresReader(out dr, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols, true);
        }

        /// <summary>
        /// Builds one request over the Structures table and returns an open reader through the out
        /// parameter. With compositeRead the two left outer joins chain Structures.Guid to
        /// StructureRelationTypes.StructureGuid to RelationType.Guid. A structure with no links
        /// still yields one row, with nulls in the relation type columns. A structure with three
        /// links yields three rows. Because the base ordering is by StructureId, rows belonging to
        /// one structure come out next to each other.
        /// </summary>
        private static IResult _GetStructuresReader(out DALDataReader dr, int maxRowsCount,
            IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins,
            IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols, bool compositeRead)
        {
            // The reader is cleared first so that it is null on every path where the command
            // fails; it is assigned only on success, and from then on the caller must dispose it.
            dr = null;
            CResult retValue = new CResult(Resources.FStructures_GetStructuresReader);
            DataSetStruct dsStruct = new DataSetStruct();
            List<IResultColumn> rcs = CDALRequest.GetResCols(dsStruct.Structures);
            List<ICondition> conds = new List<ICondition>();
            List<IJoinCriteria> joins = new List<IJoinCriteria>();
            // StructureId is the first ordering column; any caller-supplied ordering is merged
            // into this list afterwards.
            List<IOrderedCol> orderedCols = new List<IOrderedCol>(
                new IOrderedCol[] { new COrderedCol(dsStruct.Structures, dsStruct.Structures.StructureIdColumn) });

            if (compositeRead)
            {
                foreach (DataColumn col in dsStruct.RelationType.Columns)
                {
                    // The "Rt" prefix keeps relation type columns apart from Structures columns of
                    // the same name. For example, a column named Guid comes back as RtGuid.
                    rcs.Add(new CResultColumn(col, "Rt" + col.ColumnName));
                }
                joins.Add(new CJoinCriteria(new DataColumn[] { dsStruct.Structures.GuidColumn },
                    new DataColumn[] { dsStruct.StructureRelationTypes.StructureGuidColumn }, SSJoinType.LeftOuter));
                joins.Add(new CJoinCriteria(new DataColumn[] { dsStruct.StructureRelationTypes.RelationTypeGuidColumn },
                    new DataColumn[] { dsStruct.RelationType.GuidColumn }, SSJoinType.LeftOuter));
            }

            // The caller's extra columns, joins, conditions and ordering are merged into the lists
            // built above, so one request carries both the base query and the extras.
            DALMaker.MergeRequestParameters(dsStruct, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols, null, null, rcs, joins, conds, orderedCols, null, null);

            // ResultSetModifiers.DataReader asks for a live reader instead of a filled DataSet,
            // which is why the reader is taken from res.DataReader below.
            IDALResult res = DALFExec.ExecuteCmd(new CDALRequest(null, null, rcs, joins, conds, orderedCols, null, null, ResultSetModifiers.DataReader));
            // Check takes over the outcome of the command, so a failed execution makes retValue
            // unsuccessful and leaves the reader null.
            retValue.Check(res);
            if (retValue.Success)
            {
                dr = res.DataReader;
            }

            return retValue;
        }
        #endregion


        /// <summary>
        /// Rewrites the structure's relation-type link rows from scratch. It marks every stored row
        /// deleted, adds a row for each type in structure.RelationTypes, then adds rows for types
        /// found through element relations that the structure does not list. Those extra types are
        /// also appended to structure.RelationTypes, so the caller's object changes. Example:
        /// stored {A,B}, listed {B,C}, element-derived {C,D}. The save sends two deletes and
        /// inserts for B, C and D, and RelationTypes becomes {B,C,D}.
        /// </summary>
        private static IResult _SaveStructureRelations(IStructure structure)
        {
            CResult retVal = new CResult(Resources.FStructures_SaveStructureRelations);
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructureRelationTypesDataTable data = new DataSetStruct.StructureRelationTypesDataTable();
                    // The current link rows must be loaded into the table so that deleting them
                    // below turns into row deletions in the same save request.
                    retVal.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(data, new CCondition(data.StructureGuidColumn, structure.Id.GuidId))));
                    if (retVal.Success)
                    {
                        // czyszczenie wszystkich connectorów
                        foreach (DataSetStruct.StructureRelationTypesRow row in data)
                        {
                            // Delete only marks the row as Deleted; it stays in the table until
                            // the save command sends it.
                            row.Delete();
                        }
                        IList<IRelationType> rt = null;
                        // These are the relation types reachable through the structure's element
                        // relations; they fill in links the structure does not list itself.
                        retVal.Add(_GetRelationTypesByElements(structure.Id, out rt));
                        // dodawanie wszystich connectorów
                        foreach (IRelationType relType in structure.RelationTypes)
                        {
                            DataSetStruct.StructureRelationTypesRow row = data.NewStructureRelationTypesRow();
                            // Every link row gets a fresh Guid, so even a link that stays the same
                            // is deleted under its old key and inserted under a new one.
                            row.Guid = Guid.NewGuid();
                            row.RelationTypeGuid = relType.Id.GuidId;
                            row.StructureGuid = structure.Id.GuidId;
                            data.AddStructureRelationTypesRow(row);
                        }
                        // dodawanie connectorów z elementów strukturalnych
                        IList<Guid> structureRelationTypesGuids = structure.RelationTypesGuids;
                        foreach (IRelationType relType in rt)
                        {
                            // Types the structure already lists got a row in the loop above; this
                            // check keeps them from getting a second row.
                            if (!structureRelationTypesGuids.Contains(relType.Id.GuidId))
                            {
                                DataSetStruct.StructureRelationTypesRow row = data.NewStructureRelationTypesRow();
                                row.Guid = Guid.NewGuid();
                                row.RelationTypeGuid = relType.Id.GuidId;
                                row.StructureGuid = structure.Id.GuidId;
                                data.AddStructureRelationTypesRow(row);
                                //дополняем в структуре и relTypes
                                structure.RelationTypes.Add(relType);
                            }
                        }
                        // запись SaveCommand
                        DataTable retData = data.GetChanges();
                        // GetChanges returns null when nothing was added, changed or deleted. For
                        // example, with no stored links and no relation types from either source,
                        // the save call is skipped.
                        if ((retData != null) && (retData.Rows.Count > 0))
                        {
                            // The whole table is passed, including rows in the Deleted state, so
                            // one request carries both the removals and the insertions.
                            retVal.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", data)));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions thrown by the lock, the data layer or the loops are stored in the
                // result, not rethrown.
                retVal.Add(exc);
            }
            return retVal;
        }
        #endregion


        #region IStructuresBase implementation
        /// <summary>
        /// Reports whether exactly one Structures row matches the identifier. Zero rows, or more
        /// than one, give false. On a validation or initialization failure, or on a failed read,
        /// exists keeps its initial false.
        /// </summary>
        public static IResult StructureExists(IIdentifier Id, out bool exists)
        {
            exists = false;
            CResult retValue = EVRIVIKParamsValidator.Validate(Resources.FStructures_StructureExists,
                                          new CParamValidator("Id", Id, null));
            // The Initialize result is added to the validation result, so both outcomes are
            // reported together before the early return.
            retValue.Add(Initialize());
            if (!retValue.Success)
            {
                return retValue;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable data = new DataSetStruct.StructuresDataTable();
                    // The identifier condition is built over both the StructureId and the Guid
                    // columns of the Structures table.
                    retValue.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(data, DALMaker.MakeIdentifierCondition(Id, data.StructureIdColumn, data.GuidColumn))));
                    if (retValue.Success)
                    {
                        exists = (data.Rows.Count == 1);
                    }
                }
            }
            catch (Exception exc)
            {
                retValue.Add(exc);
            }
            return retValue;
        }

        /// <summary>
        /// Сервисный метод, возвращает структуру по Идентификатору
        /// </summary>
        /// <param name="id">идентификатор срутуктуры</param>
        /// <param name="iStructure">экземпляр сруктуры</param>
        /// <returns>результат выполнения операции</returns>
        private static IResult _GetStructure(IIdentifier id, out IIdentifiable iStructure)
        {
            // Adapts GetStructure to an out IIdentifiable signature; when GetStructure finds
            // nothing, the null it set is passed through.
            IStructure presStruct;
            IResult retVal = GetStructure(id, out presStruct);
            iStructure = presStruct;
            return retVal;
        }

        /// <summary>
        /// Looks up one structure by identifier through _GetStructures and returns the first item
        /// that the enumeration yields. If no row matches, iStructure stays null and this method
        /// adds no error of its own. Each failure path adds an info message saying why the
        /// structure could not be read.
        /// </summary>
        public static IResult GetStructure(IIdentifier id, out IStructure iStructure)
        {
            iStructure = null;
            CResult retValue = EVRIVIKParamsValidator.Validate(Resources.FStructures_GetStructure, new CParamValidator("id", id, null));
            if (!retValue.Success)
            {
                retValue.AddInfo("Nie można odczytać instancji struktury gdyż nie określono jej identyfikatora");
                return retValue;
            }

            retValue.Check(Initialize());
            if (!retValue.Success)
            {
                retValue.AddInfo("Nie można odczytać instancji struktury gdyż serwis struktur nie jest zainicjowany");
                return retValue;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable data = new DataSetStruct.StructuresDataTable();
                    List<ICondition> conditions = new List<ICondition>();
                    conditions.Add(DALMaker.MakeIdentifierCondition(id, data.StructureIdColumn, data.GuidColumn));

                    DREnumerable<CStructure> structures;
                    retValue.Add(_GetStructures(out structures, conditions));
                    if (retValue.Success && (structures != null))
                    {
                        // The enumerable wraps a data reader, so it is disposed here even when the
                        // loop stops after its first item.
                        using (structures)
                        {
                            foreach (CStructure item in structures)
                            {
                                iStructure = item;
                                // Only the first match is wanted; breaking early is harmless
                                // because the using block still releases the reader.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                retValue.Add(exc);
                retValue.AddInfo("Nie można odczytać instancji struktury z powodu nieoczekiwanego wyjątku. " +
                                "Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return retValue;
        }

        /// <summary>
        /// Looks up a structure by its Name column. Unlike the identifier overload, it does not
        /// validate the argument before querying. When several rows match, only the first item
        /// yielded is returned.
        /// </summary>
        public static IResult GetStructure(string name, out IStructure iStructure)
        {
            iStructure = null;
            CResult retValue = new CResult(Resources.FStructures_GetStructureByName);
            retValue.Check(Initialize());
            if (!retValue.Success)
            {
                retValue.AddInfo("Nie można odczytać struktury gdyż serwis struktur nie jest zainicjowany");
                return retValue;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable data = new DataSetStruct.StructuresDataTable();
                    List<ICondition> conditions = new List<ICondition>();
                    conditions.Add(new CCondition(data.NameColumn, name));

                    DREnumerable<CStructure> structures;
                    retValue.Add(_GetStructures(out structures, conditions));
                    if (retValue.Success && (structures != null))
                    {
                        using (structures)
                        {
                            foreach (CStructure item in structures)
                            {
                                // A new CStructure is built from the enumerated item, whereas the
                                // identifier overload hands back the item itself.
                                iStructure = new CStructure(item);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                retValue.Add(exc);
                retValue.AddInfo("Nie można odczytać struktury z powodu nieoczekiwanego wyjątku. " +
                                "Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return retValue;
        }

        /// <summary>
        /// Passing an empty condition list to _GetStructures reads every structure. On success with
        /// no rows, the caller gets an empty list; on failure it gets null.
        /// </summary>
        public static IResult GetStructures(out List<IStructure> structures)
        {
            structures = null;
            CResult retValue = new CResult(Resources.FStructures_GetStructures);
            retValue.Check(Initialize());
            if (!retValue.Success)
            {
                retValue.AddInfo("Nie można odczytać listy struktur gdyż serwis struktur nie jest zainicjowany");
                return retValue;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DREnumerable<CStructure> res;
                    retValue.Add(_GetStructures(out res, new List<ICondition>()));
                    if (retValue.Success && (res != null))
                    {
                        structures = new List<IStructure>();
                        using (res)
                        {
                            foreach (CStructure structure in res)
                            {
                                structures.Add(structure);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Reset to null so that a list partly filled before an exception is not handed
                // back.
                structures = null;
                retValue.Add(exc);
                retValue.AddInfo("Nie można odczytać listy struktur z powodu nieoczekiwanego wyjątku. " +
                                "Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return retValue;
        }

        /// <summary>
        /// Returns the structures whose ClassId column equals the given class Guid, using the same
        /// pattern of validation, initialization, lock and disposal of the reader as GetStructures.
        /// </summary>
        internal static IResult GetStructuresByClassGuid(Guid classGuid, out IList<IStructure> structures)
        {
            structures = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GetStructuresByClassGuid,
                new CParamValidator("classGuid", classGuid, Guid.Empty, String.Empty));
            if (!res.Success)
                return res;

            res.Check(Initialize());
            if (!res.Success)
            {
                res.AddInfo("Nie można odczytać listy struktur gdyż serwis struktur nie jest zainicjowany");
                return res;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable data = new DataSetStruct.StructuresDataTable();
                    DREnumerable<CStructure> reader;
                    // The condition compares ClassIdColumn with classGuid, and the single
                    // condition is passed as an array.
                    res.Add(_GetStructures(out reader, new ICondition[] { new CCondition(data.ClassIdColumn, classGuid) }));
                    if (res.Success && reader != null)
                    {
                        structures = new List<IStructure>();
                        using (reader)
                        {
                            foreach (CStructure structure in reader)
                            {
                                structures.Add(structure);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // As in GetStructures, a list partly built before an exception is discarded.
                structures = null;
                res.Add(exc);
                res.AddInfo("Nie można odczytać listy struktur z powodu nieoczekiwanego wyjątku. " +
                                "Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return res;
        }

        #endregion


        #region IStructuresOperations implementation
        /// <summary>
        /// Updates an existing structure row and its relation links as one unit. The TransScope
        /// uses TransactionScopeOption.Required, so it joins an ambient transaction if there is
        /// one. Complete is called only after both the row save and _SaveStructureRelations
        /// succeed. Leaving the using block without Complete, including through the early return
        /// after a failed row save, does not commit the work. A missing row is reported by adding
        /// StructureNotFoundException to the result, not by throwing it.
        /// </summary>
        private static IResult _ModifyStructure(IStructure structure)
        {
            CResult retValue = new CResult(Resources.ModifyStructure);

            // CanChangeStruct runs before any database work, and a refusal returns before the lock
            // or transaction is taken.
            retValue.Add(CanChangeStruct(structure, DataChangeType.Modify));
            if (!retValue.Success)
            {
                return retValue;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    using (TransScope transScope = new TransScope(System.Transactions.TransactionScopeOption.Required))
                    {
                        DataSetStruct.StructuresDataTable data = new DataSetStruct.StructuresDataTable();
                        retValue.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(data, DALMaker.MakeIdentifierCondition(structure.Id, data.StructureIdColumn, data.GuidColumn))));
                        if (retValue.Success)
                        {
                            if (data.Rows.Count > 0)
                            {
                                // Only Description, Name and ClassId are copied onto the stored
                                // row; other columns keep their stored values.
                                DataSetStruct.StructuresRow structureRow = data.Rows[0] as DataSetStruct.StructuresRow;
                                structureRow.Description = structure.Description;
                                structureRow.Name = structure.Name;
                                structureRow.ClassId = structure.ClassId;
                                // structureRow.Table is the same table that was just read, so the
                                // save sends this one modified row.
                                retValue.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", structureRow.Table)));
                                if (!retValue.Success)
                                {
                                    return retValue;
                                }

                                // Сохраняем информацию о связях
                                retValue.Add(_SaveStructureRelations(structure));

                                if (retValue.Success)
                                {
                                    transScope.Complete();
                                }
                            }
                            else
                            {
                                retValue.Add(new StructureNotFoundException(structure.Id));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                retValue.Add(exc);
                retValue.AddInfo("Nie można zmienić właściwości struktury z powodu nieoczekiwanego wyjątku. " +
                                "Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return retValue;
        }

        /// <summary>
        /// Adapts Save to an IIdentifiable argument; anything that is not an IStructure becomes
        /// null and is rejected by the null check in Save.
        /// </summary>
        private static IResult _SaveStructure(IIdentifiable str)
        {
            return Save(str as IStructure);
        }
        /// <summary>
        /// Validates the structure, then chooses between modifying and adding. An empty or null Id
        /// skips the existence check, so exists stays false and _AddStructure is called. An Id that
        /// matches no single row also goes to _AddStructure. Only when StructureExists finds
        /// exactly one row does the call go to _ModifyStructure.
        /// </summary>
        public static IResult Save(IStructure structure)
        {
            CResult retValue = EVRIVIKParamsValidator.Validate("FStructures.Save(ref CStructure structure)",
                                                        new CParamValidator("structure", structure, null));
            if (!retValue.Success)
            {
                return retValue;
            }
            // The second validation replaces retValue rather than adding to it; this is possible
            // only because the first one has already succeeded.
            retValue = EVRIVIKParamsValidator.Validate("FStructures.Save(ref CStructure structure)",
                                                        new CParamValidator("structure.Description", structure.Description, null, string.Empty),
                                                        new CParamValidator("structure.Name", structure.Name, null, string.Empty));
            if (!retValue.Success)
            {
                return retValue;
            }
            IResult init = Initialize();
            // Save stops here only when Initialize reports Error, and it returns that result as
            // is.
            if (init.Error)
            {
                return init;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    bool exists = false;
                    if (!CIdentifier.IsNullOrEmpty(structure.Id))
                    {
                        retValue.Add(StructureExists(structure.Id, out exists));
                    }

                    // A failed existence check returns before anything is written, so a read error
                    // never leads to a new row being added.
                    if (!retValue.Success)
                    {
                        return retValue;
                    }

                    if (exists)
                    {
                        retValue.Add(_ModifyStructure(structure));
                    }
                    else
                    {
                        retValue.Add(_AddStructure(structure));
                    }
                }
            }
            catch (Exception exc)
            {
                retValue.Add(exc);
            }
            return retValue;

        }

        /// <summary>
        /// Deletes the single Structures row found for the identifier after validation,
        /// initialization and a CanChangeStruct check for DataChangeType.Delete. A missing row
        /// raises StructureNotFoundException, which the catch below turns into a result entry with
        /// an info message. Link rows in StructureRelationTypes are not touched by this method.
        /// </summary>
        public static IResult Delete(IIdentifier structureId)
        {
            CResult retValue = EVRIVIKParamsValidator.Validate(Resources.StructuresDelete, new CParamValidator("structureId", structureId, null));
            if (!retValue.Success)
            {
                retValue.AddInfo("Nie można usunąć struktury gdyż nie okraślono jej identyfikatora");
                return retValue;
            }

            retValue.Check(Initialize());
            if (!retValue.Success)
            {
                retValue.AddInfo("Nie można usunąć struktury gdyż serwis struktur nie jest zainicjowany");
                return retValue;
            }

            // The delete permission check comes after Initialize, so an uninitialized service is
            // reported before any permission question is asked.
            retValue.Add(CanChangeStruct(structureId, DataChangeType.Delete));

            if (!retValue.Success)
            {
                return retValue;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable data = new DataSetStruct.StructuresDataTable();
                    retValue.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(data, DALMaker.MakeIdentifierCondition(structureId, data.StructureIdColumn, data.GuidColumn))));
                    if (!retValue.Success)
                    {
                        return retValue;
                    }
                    if (data.Rows.Count == 0)
                    {
                        // Throwing, instead of adding the exception directly, sends the not-found
                        // case through the catch, which also attaches the explanatory text.
                        throw new StructureNotFoundException(structureId);
                    }
                    // Only the first matching row is marked deleted; the save request then sends
                    // that deletion.
                    data.Rows[0].Delete();
                    retValue.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", data)));
                }
            }
            catch (Exception exc)
            {
                retValue.Add(exc);
                retValue.AddInfo("Nie można usunąć struktury z powodu nieoczekiwanego wyjątku. " +
                                "Szczegóły problemu znajdują się w kolekcji wyjątków.");
            }

            return retValue;
        }

        #endregion

        #region Operations with RelationTypes

        /// <summary>
        /// Получить типы связюк на основе доступных элементов структурной модели
        /// </summary>
        /// <param name="structureId">Структура, по которой выбирать</param>
        /// <param name="relationTypes">Список типов связей</param>
        /// <returns></returns>
        private static IResult _GetRelationTypesByElements(IIdentifier structureId, out IList<IRelationType> relationTypes)
        {
            // Collects relation types through the chain RelationType.RelationTypeId,
            // ElementRelations.RelationId, ElementRelations.Guid,
            // StructureRelations.ElementRelationsGuid, StructureRelations.StructureGuid and
            // Structures.Guid. The last join is limited to the given structure.
            // _SaveStructureRelations uses this list to add links the structure does not list.
            CResult retVal = new CResult(Resources.FStructures_GetRelationTypesByElements);
            relationTypes = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable structures = new DataSetStruct.StructuresDataTable();
                    DataSetStruct.StructureRelationsDataTable structureRelations = new DataSetStruct.StructureRelationsDataTable();
                    DataSetStruct.ElementRelationsDataTable elrels = new DataSetStruct.ElementRelationsDataTable();
                    DataSetStruct.RelationTypeDataTable rels = new DataSetStruct.RelationTypeDataTable();

                    // Зашилим колонки
                    CResultColumn[] cols = new CResultColumn[rels.Columns.Count];
                    // One result column is built for each RelationType column, so the rows that
                    // come back match the typed table they are merged into.
                    for (int i = 0; i < rels.Columns.Count; i++)
                    {
                        cols[i] = new CResultColumn(rels.Columns[i]);
                    }

                    List<CJoinCriteria> joins = new List<CJoinCriteria>();
                    joins.Add(new CJoinCriteria(rels.RelationTypeIdColumn, elrels.RelationIdColumn));
                    joins.Add(new CJoinCriteria(elrels.GuidColumn, structureRelations.ElementRelationsGuidColumn));
                    // The identifier condition is attached to the LeftInner join on Structures,
                    // restricting the whole chain to the one structure.
                    joins.Add(new CJoinCriteria(structureRelations.StructureGuidColumn, structures.GuidColumn, SSJoinType.LeftInner,
                                                DALMaker.MakeIdentifierCondition(structureId, structures.StructureIdColumn, structures.GuidColumn)));
                    /// Типы связей выбираются из элементарных отношений
                    IDALResult res = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(rels, cols, joins.ToArray(), new ICondition[0], new IOrderedCol[0], new IAggregate[0]));
                    // relationTypes remains null unless the command succeeds; on success it is a
                    // list, and it may be empty.
                    if (res.Success)
                    {
                        relationTypes = new List<IRelationType>();
                        // The join result arrives as a table named "LastJoinRead"; merging it into
                        // the typed table lets its rows be read as RelationTypeRow and wrapped in
                        // CRelationType.
                        rels.Merge(res.ResultDataSet.Tables["LastJoinRead"]);
                        foreach (DataSetStruct.RelationTypeRow row in rels)
                        {
                            relationTypes.Add(new CRelationType(row));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Cleared so that a list partly filled before an exception is not returned.
                relationTypes = null;
                retVal.Add(exc);
            }

            return retVal;
        }

        /// <summary>
        /// Получить типы связей на основе описания элементов структурной модели
        /// </summary>
        /// <param name="structureId">Структура, по которой выбирать</param>
        /// <param name="relationTypes">Список типов связей</param>
        /// <returns></returns>
        private static IResult _GetRelationTypesByStructureRelations(IIdentifier structureId, out IList<IRelationType> relationTypes)
        {
            // Collects the relation types linked directly to the structure through
            // StructureRelationTypes, which are the rows that _SaveStructureRelations writes. The
            // same column setup, join read, merge and wrapping steps are used as in
            // _GetRelationTypesByElements, but with one link table instead of two.
            CResult retVal = new CResult(Resources.FStructures_GetRelationTypesByStructureRelations);
            relationTypes = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.StructuresDataTable structures = new DataSetStruct.StructuresDataTable();
                    DataSetStruct.StructureRelationTypesDataTable structureRelationTypes = new DataSetStruct.StructureRelationTypesDataTable();
                    DataSetStruct.RelationTypeDataTable rels = new DataSetStruct.RelationTypeDataTable();

                    // Зашилим колонки
                    CResultColumn[] cols = new CResultColumn[rels.Columns.Count];
                    for (int i = 0; i < rels.Columns.Count; i++)
                    {
                        cols[i] = new CResultColumn(rels.Columns[i]);
                    }

                    List<CJoinCriteria> joins = new List<CJoinCriteria>();
                    // The first join is between the relation type's Guid and RelationTypeGuid. The inner
                    // join on structures limits the result to the given structure.
                    joins.Add(new CJoinCriteria(rels.GuidColumn, structureRelationTypes.RelationTypeGuidColumn));
                    joins.Add(new CJoinCriteria(structureRelationTypes.StructureGuidColumn, structures.GuidColumn, SSJoinType.LeftInner,
                                                DALMaker.MakeIdentifierCondition(structureId, structures.StructureIdColumn, structures.GuidColumn)));
                    /// Типы связей выбираются из элементарных отношений
                    IDALResult res = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(rels, cols, joins.ToArray(), new ICondition[0], new IOrderedCol[0], new IAggregate[0]));
                    // As in the element-based lookup, relationTypes is assigned only when the join
                    // read succeeds.
                    if (res.Success)
                    {
                        relationTypes = new List<IRelationType>();
                        rels.Merge(res.ResultDataSet.Tables["LastJoinRead"]);
                        foreach (DataSetStruct.RelationTypeRow row in rels)
                        {
                            relationTypes.Add(new CRelationType(row));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // A list partly built before an exception is dropped and the exception is kept in
                // the result.
                relationTypes = null;
                retVal.Add(exc);
            }

            return retVal;
            
        }

        #endregion
    }
}
