/*
 * Covers the write and delete side of element handling: building the element row and
 * stored-procedure parameters for a save, picking a position for a new element, recording conflict
 * copies of an element and its extended attributes, removing elements, and reading a kind's
 * elements joined to that kind's own extension tables. Removals go from RemoveElement or
 * DeleteElement through a GUID lookup into _RemoveElement, which reads the row, checks permission,
 * deletes it and raises the change notification. The public entry points call Initialize first and
 * then run under FApplication.AcquireStateLockIf. Shared state is m_SessionData's
 * important-attribute GUIDs and the per-kind handlers in m_AllElementsOfKindWithBaseHandlers. The
 * reference methods only validate their arguments and change no data.
 */
using Lorvomex.Common.Application;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Lorvomex.Common.StructTree.Struct
{
    public static partial class FElements
    {
        #region IResult _PrepareElementRowAndExtAttributesParams(IElement iElement, DataSetStruct.ElementsDataTable dtElements, DALParameterCollection dalParams)

        /// <summary>
        /// Builds one new Elements row from iElement, adds it to dtElements, and appends four DAL
        /// parameters to dalParams. It also changes the caller's element: AccountNo may be
        /// rewritten, and ElementKind is replaced by the resolved identifier. Failures are returned
        /// in the result with no exception. When a failure happens after the row is added, the row
        /// stays in dtElements.
        /// </summary>
        private static IResult _PrepareElementRowAndExtAttributesParams(IElement iElement,
            DataSetStruct.ElementsDataTable dtElements, DALParameterCollection dalParams)
        {
            var result = CResult.New("PrepareElementRowAndExtAttributesParams");

            // Load mode is switched on here and not switched off in this method, so the caller's
            // table stays in that mode afterwards.
            dtElements.BeginLoadData();

            DataSetStruct.ElementsRow elementsRow = dtElements.NewElementsRow();
            if (iElement.Id != null)
            {
                elementsRow.ElementId = iElement.Id.IntId;
                elementsRow.Guid = iElement.Id.GuidId;
            }
            elementsRow.Title = iElement.Title;
            elementsRow.Active = iElement.Active;
            elementsRow.ObjVer = iElement.ObjVer;

            // The account number controls Position. With the marker prefix, for example prefix
            // followed by "15", the prefix is removed, Position becomes 15 and AccountNo is set to
            // the marker without its trailing '#'. If the text after the prefix is not an integer,
            // AccountNo keeps only that text and Position stays unset.
            int position = -1;
            if (iElement.AccountNo.StartsWith("COMDA#UPDATEVALIDACCOUNTNO2008#"))
            {
                iElement.AccountNo = iElement.AccountNo.Replace("COMDA#UPDATEVALIDACCOUNTNO2008#", "");
                if (int.TryParse(iElement.AccountNo, out position))
                {
                    elementsRow.Position = position;
                    iElement.AccountNo = "COMDA#UPDATEVALIDACCOUNTNO2008";
                }
            }
            else
            {
                // A plain integer account number, for example "42", gives Position 42. AccountNo
                // is then replaced by a marker only for the import-tool client or a common-data
                // session; otherwise it stays "42".
                if (int.TryParse(iElement.AccountNo, out position))
                {
                    elementsRow.Position = position;
                    if (FEnvironment.Commons.RealClientId == PublicResources.EximToolProgramName)
                    {
                        iElement.AccountNo = "COMDA#EXIMTOOL2008";
                    }
                    else if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                    {
                        iElement.AccountNo = "COMDA#UPDATEVALIDACCOUNTNO2008";
                    }
                }
            }

            elementsRow.AccountNo = iElement.AccountNo;

            elementsRow.Description = iElement.Description;
            DataSetStruct.ElementExAttributesDataTable argXmlDataTable = null;
            if (iElement.ElementKind != null)
            {
                IIdentifier identifier = null;

                // An empty kind GUID is rejected before any lookup, because the fallback below
                // searches by GUID.
                if (iElement.ElementKind.GuidId.Equals(Guid.Empty))
                {
                    result.Add(new ElementKindNotFoundException(iElement.ElementKind));
                    return result;
                }
                result.Add(FElementKind.GetElementKindId(iElement.ElementKind, out identifier));
                if (!result.Success)
                {
                    return result;
                }
                else if (identifier == null)
                {
                    IElementKind iElementKind = null;
                    result.Check(FElementKind.GetElementKindByGuid(iElement.ElementKind.GuidId, out iElementKind));
                    if (iElementKind == null || iElementKind.Id == null || iElementKind.Id.IntId < 0)
                    {
                        result.Add(new ElementKindNotFoundException(iElement.ElementKind));
                        return result;
                    }
                    identifier = iElementKind.Id;
                }

                iElement.ElementKind = identifier;
                elementsRow.ElementKindId = iElement.ElementKind.IntId;
            }

            if (iElement.Shortcut != null)
                elementsRow.Shortcut = iElement.Shortcut;

            dtElements.AddElementsRow(elementsRow);

            var exAttributes = new List<IExAttribute>();
            // For the main dictionary kind, the incoming attributes that are registered as
            // important and are not in BusinessImportantAttributesWriteScope are dropped with a
            // warning. The stored element's values for those same attributes are then added back,
            // so they survive the save.
            if (iElement.ElementKind != null && iElement.ElementKind.Equals(FElementKind.MainDictElementKindId))
            {
                IElement element;
                // A failed or empty lookup does not stop the save here. A null element only means
                // that no stored important attributes are carried over.
                result.Add(GetElement(iElement.Id, out element));
                foreach (var exAttribute in iElement.ExtendedAttributes)
                {
                    if (BusinessImportantAttributesWriteScope.Contains(exAttribute.ExAttributeGuid) ||
                        m_SessionData.ImportantAttributesGuids.Contains(exAttribute.ExAttributeGuid) == false)
                    {
                        exAttributes.Add(exAttribute);
                    }
                    else
                    {
                        result.Add(new ProhibitedAttributeWritingWarning(iElement.Title + " " + exAttribute.Name));
                    }
                }
                if (element != null)
                {
                    foreach (var exAttribute in element.ExtendedAttributes)
                    {
                        if (!BusinessImportantAttributesWriteScope.Contains(exAttribute.ExAttributeGuid) &&
                            m_SessionData.ImportantAttributesGuids.Contains(exAttribute.ExAttributeGuid))
                        {
                            exAttributes.Add(exAttribute);
                        }
                    }
                }
            }
            else
            {
                exAttributes.AddRange(iElement.ExtendedAttributes);
            }

            // Attributes are prepared with CIdentifier.Empty because the element id may not exist
            // yet. The table is then sent as a single XML string parameter.
            if (!result.Check(PrepareExAttributesTable(CIdentifier.Empty, exAttributes, out argXmlDataTable)))
            {
                result.AddInfo(string.Format(Resources.RUI_OPER_ERROR, Resources.SaveElement, Resources.AddingExAttributes));
                return result;
            }
            var argument = DALMaker.GetXmlParamForStoredProcedure(argXmlDataTable);
            dalParams.Add(new DALParameter("ExtAttributes", DbType.String, argument, ParameterDirection.Input));
            // ElementKindGuid is an output parameter but is seeded with the resolved kind GUID, or
            // Guid.Empty when there is no kind. WriteAction goes in and out, starting from the
            // current ObjectWriteScope.Action.
            dalParams.Add(new DALParameter("ElementKindGuid", DbType.Guid, iElement.ElementKind != null ? iElement.ElementKind.GuidId : Guid.Empty, ParameterDirection.Output));
            dalParams.Add(new DALParameter("WriteAction", DbType.Int32, (int)ObjectWriteScope.Action, ParameterDirection.InputOutput));
            dalParams.Add(new DALParameter("OtherThenOriginal", DbType.Int32, 0, ParameterDirection.Output));
            return result;
        }

        #endregion

        #region RegisterImportantAttribute(Guid guid)

        /// <summary>
        /// Adds a GUID to the session's important-attribute set under a lock on m_SessionData.
        /// Before the session data is initialized, the call is silently ignored, so registrations
        /// made earlier are lost.
        /// </summary>
        public static void RegisterImportantAttribute(Guid guid)
        {
            lock (m_SessionData)
            {
                if (m_SessionData.m_Initialized)
                {
                    m_SessionData.ImportantAttributesGuids.Add(guid);
                }
            }
        }

        #endregion //RegisterImportantAttribute(Guid guid)

        #region GetNextPosition

        /// <summary>
        /// Works out the position of a new element of the given kind. A numeric accountNo is used
        /// directly as the position. An empty accountNo reads the kind's highest position and adds
        /// one, also writing that value back into accountNo. Any other text reads the lowest
        /// position and subtracts one.
        /// </summary>
        private static IResult GetNextPosition(IIdentifier kind, ref string accountNo, out int position)
        {
            position = 0;
            var result = EVRIVIKParamsValidator.Validate(Resources.AddingNewElement,
            new CParamValidator("kind", kind, null, CIdentifier.Empty),
            new CParamValidator("accountNo", accountNo, null)
            );
            if (!result.Success)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.AddingNewElement));
                return result;
            }

            if (!Int32.TryParse(accountNo, out position))
            {
                // Empty text sorts descending to get the largest position, and other text sorts
                // ascending to get the smallest; only one row is read.
                SSOrder order = SSOrder.Descending;
                position = 0;
                if (accountNo != "")
                    order = SSOrder.Ascending;

                DataSetStruct.ElementsDataTable elementsDataTable = new DataSetStruct.ElementsDataTable();
                CDALRequest dalRequest = new CDALRequest(elementsDataTable, new[] { new CCondition(elementsDataTable.ElementKindIdColumn, kind.IntId) },
                   new[] { new COrderedCol(elementsDataTable, elementsDataTable.PositionColumn, order) });
                dalRequest.RowsToRetrieve = 1;
                result.Add(DALFExec.ExecuteCmd(dalRequest));
                if (!result.Success)
                {
                    return result;
                }
                // With no rows for the kind, the base stays 0. An empty accountNo then gives 1 and
                // "1", and non-numeric text gives -1. With a highest position of 7, empty text
                // gives 8 and "8".
                if (elementsDataTable.Rows.Count == 1)
                {
                    DataSetStruct.ElementsRow elementsRow = elementsDataTable.Rows[0] as DataSetStruct.ElementsRow;
                    position = elementsRow.Position;
                }
                if (accountNo == "")
                {
                    position += 1;
                    accountNo = position.ToString();
                }
                else
                {
                    position -= 1;
                }
            }
            return result;
        }

        #endregion GetNextPosition

        #region AddConflict

        /// <summary>
        /// Does anything only while ObjectWriteScope.IsConflictAction is set. It copies the element
        /// into a fresh detached Elements row with Position 0 and registers it, then its extended
        /// attributes, as conflicts inside one TransScope.
        /// </summary>
        private static IResult _AddConflictElement(IElement iElement)
        {
            var result = CResult.New("_AddConflictElement");

            if (ObjectWriteScope.IsConflictAction)
            {
                DataSetStruct.ElementsRow row = null;
                DataSetStruct.ElementsDataTable dtElements = new DataSetStruct.ElementsDataTable();
                row = dtElements.NewElementsRow();

                row.Guid = iElement.Id.GuidId;
                row.Title = iElement.Title;
                row.Active = iElement.Active;
                row.AccountNo = iElement.AccountNo;
                row.Description = iElement.Description;
                row.ElementKindId = iElement.ElementKind.IntId;
                row.Shortcut = iElement.Shortcut;
                row.Position = 0;

                dtElements.AddElementsRow(row);

                using (TransScope ts = new TransScope(System.Transactions.TransactionScopeOption.Required))
                {
                    if (!result.Add(FConflicts.RegisterConflictInScope(row, dtElements.ElementIdColumn, dtElements.GuidColumn)))
                    {
                        return result;
                    }
                    // The attributes are keyed by the row's ElementId and Guid as they stand after
                    // the element's registration.
                    if (!result.Add(_AddConflictExAttributes(new CIdentifier(row.ElementId, row.Guid), iElement.ExtendedAttributes)))
                    {
                        return result;
                    }
                    // Complete is reached only when both registrations succeed; each early return
                    // leaves the scope without it.
                    ts.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Registers each extended attribute as its own conflict. Nothing happens when exAttrs is
        /// null or no conflict action is in progress, and the first failed registration stops the
        /// loop.
        /// </summary>
        private static IResult _AddConflictExAttributes(IIdentifier elementId, IEnumerable<IExAttribute> exAttrs)
        {
            var result = new CResult("AddConflictExAttributes");
            if (exAttrs != null && ObjectWriteScope.IsConflictAction)
            {
                DataSetStruct.ElementExAttributesDataTable dt;
                if (!result.Check(PrepareExAttributesTable(elementId, exAttrs, out dt)))
                    return result;
                DataSetStruct.ElementExAttributesDataTable destTable = new DataSetStruct.ElementExAttributesDataTable();

                foreach (DataSetStruct.ElementExAttributesRow row in dt.Rows)
                {
                    // Each prepared row is copied by value into a separate table, so the row
                    // passed to the registration belongs to a table that holds only that row.
                    DataSetStruct.ElementExAttributesRow destRow = destTable.NewElementExAttributesRow();
                    destRow.ItemArray = row.ItemArray;
                    destTable.AddElementExAttributesRow(destRow);

                    // Accepting changes marks the copied row Unchanged before registration.
                    // Clearing the table afterwards makes sure the next iteration again holds
                    // exactly one row.
                    destTable.AcceptChanges();

                    if (!result.Add(FConflicts.RegisterConflictInScope(destRow, destTable.ElementExAttrIdColumn, destTable.GuidColumn)))
                    {
                        return result;
                    }

                    destTable.Rows.Clear();
                }
            }
            return result;
        }
        #endregion AddConflict


        #region RemoveElement(...)

        /// <summary>
        /// Removes one element by identifier. The id must not be null or empty, and Initialize must
        /// succeed. An id without a GUID is first completed by loading the element, which
        /// overwrites id.GuidId on the caller's object. Exceptions are caught and added to the
        /// result.
        /// </summary>
        public static IResult RemoveElement(IIdentifier id)
        {
            var result = EVRIVIKParamsValidator.Validate(Resources.DeleteElement, new CParamValidator("id", id, !CIdentifier.IsNullOrEmpty(id)));
            if (result.Error == true)
                return result;

            result.Check(Initialize());
            if (result.Error)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.DeleteElement, Resources.FELEMENTS_INITIALIZE));
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (id.GuidId == Guid.Empty)
                    {
                        IElement element = null;
                        result.Add(GetElement(id, out element));
                        // A missing element ends the call with whatever GetElement reported; no
                        // removal is attempted.
                        if (!result.Success || element == null)
                        {
                            return result;
                        }
                        id.GuidId = element.Id.GuidId;
                    }
                    result.Add(_RemoveElement(id));
                }

            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.DeleteElement));
            }

            return result;
        }

        /// <summary>
        /// Deletes elements with one DAL delete request whose conditions match ElementId against
        /// each IntId in ids. The GUID parts are not used. It does no per-element permission check
        /// and raises no change notification, unlike RemoveElement.
        /// </summary>
        public static IResult RemoveElements(ICollection<IIdentifier> ids)
        {
            var result = CResult.New("Usunięcie elementów");

            try
            {
                // AddAndVerify is relied on to stop on failure; any exception it raises is caught
                // below and recorded in the result.
                result.AddAndVerify(Initialize());

                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var elements = new DataSetStruct.ElementsDataTable();

                    List<ICondition> conditions = new List<ICondition>();
                    foreach (var id in ids)
                    {
                        conditions.Add(new CCondition(elements.ElementIdColumn, id.IntId));
                    }

                    result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(elements, conditions.ToArray())));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        [Obsolete("Używaj metody RemoveElement(IIdentifier id)")]
        [ObsoleteFrom("12.0.31.0")]
        public static IResult RemoveElement(IIdentifier id, ObjectRemoveMode removeMode, out DataChangeType changeType)
        {
            // Kept for older callers: removeMode is ignored, and changeType is always Delete, even
            // when the removal fails.
            changeType = DataChangeType.Delete;

            return RemoveElement(id);
        }

        #region private static IResult _RemoveElement(IIdentifier id)

        private static IResult _RemoveElement(IIdentifier id)
        {
            // Only identifiers that carry the Local kind flag are accepted. A failed validation
            // converts to false.
            CResult result = EVRIVIKParamsValidator.Validate(Resources.DeleteElement, new CParamValidator("id", id, (id.Kind & IdentifierKind.Local) == IdentifierKind.Local));
            if (!result)
                return result;

            try
            {
                IElement oldElement = null;
                DataSetStruct.ElementsDataTable elements = new DataSetStruct.ElementsDataTable();
                result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(elements, new[] { DALMaker.MakeIdentifierCondition(id, elements.ElementIdColumn, elements.GuidColumn) })));
                if (result.Error)
                    return result;
                // Anything other than exactly one matching row leaves oldElement null. That ends
                // the call with a not-found warning instead of an error.
                if (elements.Rows.Count == 1)
                {
                    oldElement = InstanceFromRow(elements[0]);
                }
                if (oldElement == null)
                {
                    result.Add(new ElementRemovingNotFoundWarning(EVRIVIKUtility.FormatString(Resources.ElementRemovingNotFoundWarning, id)));
                    return result;
                }
                // The permission check is skipped when a Delete permission for FElements has
                // already been added to CanChangeScope.
                if (!CanChangeScope.IsPermissionAdded(typeof(FElements), DataChangeType.Delete))
                {
                    result.Add(CanChangeElement(oldElement, DataChangeType.Delete, false));
                }

                if (!result.Success)
                {
                    return result;
                }
                // The row is marked Deleted and saved through the reserved save command, which
                // applies the deletion.
                elements.Rows[0].Delete();

                result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", elements)));
                if (result.Error)
                {
                    // A recognised foreign-key violation replaces the whole result with the
                    // analysed one and returns early, skipping the change notification and the
                    // exception interpreter.
                    CResult fkConstraintRes = UserInfosUtility.AnalyzeDALSaveFKConstraintException(result);
                    if (fkConstraintRes != null)
                        return fkConstraintRes;

                    result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.DeleteElement));
                }
                // Subscribers are notified only after a successful save. A failed save is passed
                // through DalSaveExceptionsInterpreter together with the old element.
                if (result)
                {
                    result.Check(InvokeElementChanged(oldElement, DataChangeType.Delete));
                }
                else
                {
                    result = DalSaveExceptionsInterpreter(result, oldElement);
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion
        #endregion

        #region DeleteElement

        /// <summary>
        /// Requires a non-null element with a non-null Id, then removes by that Id. On a validation
        /// failure it attaches the same operation-error info text that RemoveElement uses for a
        /// failed Initialize.
        /// </summary>
        public static IResult DeleteElement(IElement elem)
        {
            CResult result = EVRIVIKParamsValidator.Validate(Resources.DeleteElement, new CParamValidator("elem/elemId", elem, elem != null && elem.Id != null));
            if (result.Error == true)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.DeleteElement, Resources.FELEMENTS_INITIALIZE));
                return result;
            }

            return result.Check(RemoveElement(elem.Id));
        }
        #endregion DeleteElement

        #region ElementReferences
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveElementReference(IIdentifier element)
        {
            return RemoveElementReferences(element, new string[0]);
        }
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveElementReferences(IIdentifier element, ICollection<string> apps)
        {
            return EVRIVIKParamsValidator.Validate(Resources.FElements_RemoveElementsReferences, new CParamValidator("element", element, null), new CParamValidator("apps", apps, apps != null && apps.Count > 0));
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        internal static IResult _RemoveElementKindElementsReferences(IIdentifier elementKindId, ICollection<string> apps)
        {
            return EVRIVIKParamsValidator.Validate(Resources.FElements_RemoveElementsReferences,
                new CParamValidator("elementKindId", !CIdentifier.IsNullOrEmpty(elementKindId)),
                new CParamValidator("apps", (apps != null && apps.Count > 0)));
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult GetElementKindElementsReferencesCount(IIdentifier elementKindId, out int count)
        {
            CResult result = EVRIVIKParamsValidator.Validate("GetElementKindElementsReferencesCount",
                new CParamValidator("elementKindId", elementKindId, !CIdentifier.IsNullOrEmpty(elementKindId)));
            count = -1;
            return result;
        }
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddElementReference(IIdentifier element)
        {
            return AddElementReferences(element, new string[0]);

        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddElementReferences(IIdentifier element, ICollection<string> apps)
        {
            return EVRIVIKParamsValidator.Validate(Resources.FElements_AddElementReferences, new CParamValidator("element", element, null), new CParamValidator("apps", apps, apps != null && apps.Count > 0));
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddElementsReferences(IEnumerable<IIdentifier> elements)
        {
            return AddElementsReferences(elements, new string[0]);
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddElementsReferences(IEnumerable<IIdentifier> elements, ICollection<string> apps)
        {
            return EVRIVIKParamsValidator.Validate(Resources.FElements_AddElementReferences, new CParamValidator("elements", elements, null), new CParamValidator("apps", apps, apps != null && apps.Count > 0));
        }
        #endregion

        #region all-elements-of-kind

        /// <summary>
        /// Returns all elements of a kind in dt, joined to the kind's base table and relation table
        /// when the kind defines both table names and both XSD schemas. Whenever extension data
        /// cannot be used, because definitions are missing, no relation matches, or the handler or
        /// the read fails, it falls back to the plain element list, copied into a new DataTable. dt
        /// is null after an exception.
        /// </summary>
        public static IResult AllElementsOfKindWithBase(IIdentifier elementKindId, out DataTable dt)
        {
            dt = null;

            var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementsOfKind, new CParamValidator("elementKindId",
                elementKindId, null, CIdentifier.Empty));
            if (!result.Success)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementsOfKind));
                return result;
            }

            result.Check(Initialize());
            if (result.Error)
            {
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementsOfKind, Resources.FELEMENTS_INITIALIZE));
                return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    var elementDataTable = new DataSetStruct.ElementsDataTable();
                    var elementKindsTable = new DataSetStruct.ElementKindsDataTable();
                    result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(elementKindsTable, new[] { DALMaker.MakeIdentifierCondition(elementKindId, elementKindsTable.ElementKindIdColumn, elementKindsTable.GuidColumn) })));
                    if (!result.Success)
                    {
                        result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.GettingElementsOfKind));
                        return result;
                    }
                    else if (elementKindsTable.Rows.Count == 0)
                    {
                        result.Add(new ElementKindNotFoundException(elementKindId));
                        result.AddInfo(EVRIVIKUtility.FormatString(Resources.ElementKindNotFound, elementKindId));
                        return result;
                    }
                    var elementKindsRow = elementKindsTable.Rows[0] as DataSetStruct.ElementKindsRow;

                    // All four definitions are needed: the two schemas build the in-memory tables,
                    // and the relation name selects the join.
                    if (elementKindsRow.IsBaseTableNameNull() || elementKindsRow.IsRelationTableNameNull()
                        || elementKindsRow.IsBaseTableXSDSchemaNull() || elementKindsRow.IsRelationTableXSDSchemaNull())
                    {
                        // no extensions for elements
                        result.Append(_AllElementsOfKind(elementKindId, out elementDataTable));
                        if (result.Success)
                        {
                            dt = new DataTable();
                            dt.Merge(elementDataTable);
                        }
                        return result;
                    }

                    var extDataTable = new System.Data.DataTable();
                    var baseDataTable = new System.Data.DataTable();

                    // prepare tables
                    using (System.IO.StringReader r = new System.IO.StringReader(elementKindsRow.RelationTableXSDSchema))
                    {
                        extDataTable.ReadXmlSchema(r);
                    }
                    using (System.IO.StringReader r = new System.IO.StringReader(elementKindsRow.BaseTableXSDSchema))
                    {
                        baseDataTable.ReadXmlSchema(r);
                    }

                    // get relation
                    CJoinCriteria join = null;
                    // The join is taken from the first child relation in the base schema whose
                    // child table has the relation table's name. The extension side uses only that
                    // relation's first child column, against all of its parent columns.
                    foreach (System.Data.DataRelation rel in baseDataTable.ChildRelations)
                    {
                        if (rel.ChildTable.TableName == elementKindsRow.RelationTableName)
                        {
                            join = new CJoinCriteria(
                                extDataTable, baseDataTable,
                                new DataColumn[] { extDataTable.Columns[rel.ChildColumns[0].ColumnName] },
                                rel.ParentColumns,
                                SSJoinType.LeftOuter);
                            break;
                        }
                    }
                    if (join == null)
                    {
                        // no extensions for elements
                        result.Append(_AllElementsOfKind(elementKindId, out elementDataTable));
                        if (result.Success)
                        {
                            dt = new DataTable();
                            dt.Merge(elementDataTable);
                        }
                        return result;
                    }

                    // prepare request
                    IJoinCriteria[] joins = new CJoinCriteria[] { 
                        new CJoinCriteria(extDataTable, elementDataTable,
                            new DataColumn[] { extDataTable.Columns["ElementGuid"] }, new DataColumn[] { elementDataTable.GuidColumn },
                            SSJoinType.LeftOuter), 
                        join };

                    DataSet dsResult = new DataSet();

                    var items = DALMaker.MakeSelectItems(new DataTable[] { elementDataTable, baseDataTable }, new DataTable[] { extDataTable });
                    var request = new CDALRequest(null, dsResult, CDALRequest.GetResCols(items), joins);

                    // custom ElementKind handling
                    AllElementsOfKindWithBaseHandler handlers;
                    // A handler registered for this exact kind id may rewrite the request by
                    // reference. If it reports failure, the read is skipped and the fallback below
                    // runs.
                    if (m_AllElementsOfKindWithBaseHandlers.TryGetValue(elementKindId, out handlers))
                    {
                        result.Add(handlers(ref request));
                    }

                    // get data
                    if (result.Success)
                    {
                        IDALResult dalRes = DALFExec.ExecuteCmd(request);
                        result.Check(dalRes);
                        if (result.Success)
                        {
                            dt = new DataTable();
                            // The joined result is read from the data set table named
                            // "LastJoinRead" and merged into a new DataTable.
                            dt.Merge(dalRes.ResultDataSet.Tables["LastJoinRead"]);
                        }
                    }
                    // The fallback appends to the same result, so earlier messages remain in it,
                    // and dt is set only if the result counts as successful after the append.
                    if (!result.Success)
                    {
                        // no extensions for elements
                        result.Append(_AllElementsOfKind(elementKindId, out elementDataTable));
                        if (result.Success)
                        {
                            dt = new DataTable();
                            dt.Merge(elementDataTable);
                        }
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                dt = null;
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementsOfKind));
            }
            return result;
        }
        #endregion
    }
}
