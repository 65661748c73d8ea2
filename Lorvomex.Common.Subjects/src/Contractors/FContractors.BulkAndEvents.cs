/*
 * Links persons to contractors, bulk-updates the account number or one named extended attribute
 * for many contractors, exposes legacy contractor event subscriptions and raises contractor
 * events, and supplies replication helpers for contractor rows. Each public entry point follows
 * the same sequence: validate its arguments, call Initialize, take the application state lock,
 * then delegate to its underscore-prefixed worker. Each worker builds DAL requests, runs them
 * through DALFExec and collects errors into a CResult instead of throwing. The legacy events keep
 * their handler lists in SessionData, and the On... hooks read those lists when a contractor is
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Application;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Transactions;
using Lorvomex.Common.Essets;

namespace Lorvomex.Common.Subjects.Contractors
{
    public static partial class FContractors
    {
        #region FAdd/ModifyPerson

        /// <summary>
        /// Sets the order of one person within one contractor by rewriting PersonOrder on the
        /// existing link rows and saving them. Both identifiers are matched only by GuidId, so
        /// callers must pass identifiers that carry a Guid. For example, if person P is linked to
        /// contractor C and personOrder is 3, the matching row is loaded, its PersonOrder becomes
        /// 3, and the table is saved.
        /// </summary>
        private static IResult _ChangePersonOrderInContractor(IIdentifier personId, IIdentifier contractorId, Int32 personOrder)
        {
            CResult result = CResult.New(FContractorsResource.ChangePersonOrderInContractor);
            try
            {
                DSSubjects.PersonsContractorsDataTable persConTable = new DSSubjects.PersonsContractorsDataTable();
                // The read is filtered by both the person Guid and the contractor Guid, so only
                // the link between this particular pair is loaded.
                IDALRequest request = DALMaker.MakeReadRequest(persConTable, new CCondition(persConTable.PersonGuidColumn, personId.GuidId), new CCondition(persConTable.ContractorGuidColumn, contractorId.GuidId));
                result.Check(DALFExec.ExecuteCmd(request));
                // A missing link is reported as an error in the result rather than thrown, and
                // nothing is saved.
                if (persConTable.Rows.Count < 1)
                {
                    result.Add(new PersonInContractorNotFoundException());                    
                    return result;
                }
                // Every row that matches the pair gets the new order, so duplicate link rows stay
                // consistent with each other.
                foreach (DSSubjects.PersonsContractorsRow per_row in persConTable)
                {
                    per_row.PersonOrder = personOrder;    
                }
                // Only the rows modified above are in the table, so the save writes just this
                // link.
                result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", persConTable));
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion

        #region FAdd/ModifyPerson

        /// <summary>
        /// Public entry point for adding a link between a person and a contractor. Validation
        /// failures return at once without initializing, and any exception from the worker is
        /// folded into the result together with a "cannot execute" message.
        /// </summary>
        public static IResult AddPersonToContractor(IIdentifier personId, IIdentifier contractorId, Int32 personOrder)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.AddPersonToContractor, new CParamValidator("personId", personId, null, CIdentifier.Empty),
                                                                                                      new CParamValidator("contractorId", contractorId, null, CIdentifier.Empty),
                                                                                                      new CParamValidator("personOrder", personOrder, null));

            if (result.Error)
            {
                return result;
            }            

            // Initialize must succeed before any data access; if it fails, the result carries the
            // initialization error plus the add-person error text.
            if (!result.Check(Initialize()))
            {
                result.AddInfo(FContractorsResource.AddPersonToContractorError);
                return result;
            }
            try
            {
                // The worker runs while the state lock is held, so the whole read, save and
                // classify sequence happens under one lock.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_AddPersonToContractor(personId, contractorId, personOrder));
                }                
            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, FContractorsResource.AddPersonToContractor));
            }

            return result;
        }
        /// <summary>
        /// Resolves both identifiers to Guids, inserts a new link row, and marks the person with
        /// the CCP classification dimension, all inside one TransScope. The scope is completed only
        /// when both the save and the classification succeed. Any error adds the add-person error
        /// text in the finally block.
        /// </summary>
        private static IResult _AddPersonToContractor(IIdentifier personId, IIdentifier contractorId, Int32 personOrder)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.AddPersonToContractor);
            try
            {
                DSSubjects.PersonsDataTable persTable = new DSSubjects.PersonsDataTable();
                DSSubjects.ContractorsDataTable conTable = new DSSubjects.ContractorsDataTable();

                // An identifier without a Guid is resolved by loading the person, and its Guid
                // replaces the identifier. The link row therefore always stores Guids, even when
                // the caller passes only an integer id.
                if (personId.GuidId == Guid.Empty)
                {
                    result.Check(FPersons.GetPerson(personId, out persTable));
                    if (persTable == null || persTable.Count < 1)
                    {
                        result.Add(new PersonNotFoundException());
                        return result;
                    }
                    personId = new CIdentifier(persTable[0].Guid);
                }
                // The contractor is resolved the same way. A failed lookup returns its own error,
                // and an empty table becomes ContractorNotFoundException carrying the original
                // identifier.
                if (contractorId.GuidId == Guid.Empty)
                {
                    if (!result.Check(_GetContractor(contractorId, out conTable)))
                    {
                        return result;
                    }
                    if (conTable == null || conTable.Count < 1)
                    {
                        result.Add(new ContractorNotFoundException(contractorId));
                        return result;
                    }
                    contractorId = new CIdentifier(conTable[0].Guid);
                }
                // The early return after a failed save leaves the scope without Complete, so the
                // link insert is not committed on its own, without the classification.
                using (TransScope ts = new TransScope())
                {
                    DSSubjects.PersonsContractorsDataTable persConTable = new DSSubjects.PersonsContractorsDataTable();
                    DSSubjects.PersonsContractorsRow persConRow = persConTable.NewPersonsContractorsRow();
                    persConRow.ContractorGuid = contractorId.GuidId;
                    persConRow.PersonGuid = personId.GuidId;
                    persConRow.PersonOrder = personOrder;
                    // Each link row gets a fresh Guid of its own, independent of the person and
                    // contractor Guids.
                    persConRow.Guid = Guid.NewGuid();
                    persConTable.AddPersonsContractorsRow(persConRow);
                    result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", persConTable));
                    if (result.Error)
                    {
                        return result;
                    }
                    // The classification dictionary maps the CCP dimension to true, and it is
                    // applied under the person-kind classification to the person being linked.
                    Dictionary<IIdentifier, object> clasifications = new Dictionary<IIdentifier, object>();
                    clasifications.Add(FPersons.dim_CCP_id, true);
                    result.Check(FClasifications.ClasifyRecord(FPersons.PersonKindClasificationId,
                        personId, clasifications));
                    if (!result.Error)
                    {
                        ts.Complete();
                    }
                    // The person-modified notification fires only on success and after Complete,
                    // while the scope is still open.
                    if (!result.Error)
                    {
                        FPersons.OnModifiedPerson(personId);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            finally
            {
                if (result.Error)
                {
                    result.AddInfo(FContractorsResource.AddPersonToContractorError);
                }
            }
            return result;
        }

        #endregion

        #region Account No

        /// <summary>
        /// Public entry point that sets one account number on every contractor element matched by
        /// the given conditions, and optionally also renumbers the Position of those elements. It
        /// follows the same sequence of validation, Initialize, state lock and worker.
        /// </summary>
        public static IResult SetAccountNoForManyContractors(String strNewAccountNo, Boolean AppReferencedOnly, Boolean ChangePosition, params ICondition[] conditions)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetAccountNoForManyContractors,
                        new CParamValidator("strNewAccountNo", strNewAccountNo, null),
                        new CParamValidator("AppReferencedOnly", AppReferencedOnly, null)
                        );
            if (result.Error)
            {
                return result;
            }

            result.Check(Initialize());
            if (result.Error)
            {
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_SetAccountNoForManyContractors(strNewAccountNo, AppReferencedOnly, ChangePosition, conditions));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, FContractorsResource.SetAccountNoForManyContractors));
            }

            return result;
        }

        /// <summary>
        /// Builds one update request against the Elements table, joined out to contractors,
        /// persons, contacts, addresses and tele/IT contacts, so that the caller's conditions may
        /// refer to columns of any of those tables. The update sets AccountNo and, when
        /// ChangePosition is true, also sets Position.
        /// </summary>
        private static IResult _SetAccountNoForManyContractors(String strNewAccountNo, Boolean AppReferencedOnly, Boolean ChangePosition, params ICondition[] conditions)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetAccountNoForManyContractors);
            try
            {
                DSSubjects dsSubj = new DSSubjects();
                ICondition[] refConds;
                // The update uses refConds, which DALMaker derives from the caller's conditions
                // against this dsSubj instance, and not the raw conditions passed in.
                DALMaker.ReferConditionsColumns(dsSubj, conditions, out refConds);

                List<IJoinCriteria> joins = new List<IJoinCriteria>();
                // The join from each contractor's MainElement to the element's Guid makes the
                // updated Elements rows exactly the main elements of the matched contractors.
                joins.Add(new CJoinCriteria(dsSubj.Contractors.MainElementColumn, dsSubj.Elements.GuidColumn)); 
                // The person join is added only when AppReferencedOnly is set; in every case the
                // contact and address joins are outer joins, so contractors without a contact
                // still match.
                if (AppReferencedOnly)
                {
                    joins.Add(new CJoinCriteria(dsSubj.Contractors.MainPersonColumn, dsSubj.Persons.GuidColumn, SSJoinType.LeftOuter));
                }

                joins.Add(new CJoinCriteria(dsSubj.Contractors.ContactGuidColumn, dsSubj.Contacts.GuidColumn, SSJoinType.LeftOuter));

                joins.Add(new CJoinCriteria(dsSubj.Contacts.MainPostOfficeAddressColumn, dsSubj.PostOfficeAddresses.GuidColumn, SSJoinType.LeftOuter));
                joins.Add(new CJoinCriteria(dsSubj.Contacts.MainTeleITContactColumn, dsSubj.TeleItContacts.GuidColumn, SSJoinType.LeftOuter));

                #region Position
                DrutDoUpdateItem drutDoColumn = null;
                // When ChangePosition is set, a separate aggregate read takes the maximum Position
                // and the maximum ElementId over the elements whose kind equals the contractors
                // dictionary id. These two values feed the new Position expression built below.
                if (ChangePosition)
                {
                    DataSetStruct structDataSet = new DataSetStruct();
                    IDALResult result2 = DALFExec.ExecuteCmd(
                        new CDALRequest(
                            structDataSet.Elements,//table
                            null,//dataSet
                            new IResultColumn[] { 
                                    new CResultColumn(structDataSet.Elements.PositionColumn),
                                    new CResultColumn(structDataSet.Elements.ElementIdColumn)
                            },
                            new IJoinCriteria[] {
                                    new CJoinCriteria(structDataSet.ElementKinds.ElementKindIdColumn, structDataSet.Elements.ElementKindIdColumn)
                            },
                            new CCondition[]{
                                    new CCondition(structDataSet.Elements.ElementKindIdColumn, SessionData.ContractorsDictionary.Id.IntId)
                            },
                            null/*orders*/,
                            new IAggregate[]
                            {
                              new CAggregate(structDataSet.Elements.PositionColumn, AggregateType.max),
                              new CAggregate(structDataSet.Elements.ElementIdColumn, AggregateType.max)
                            }                            
                        )
                    );
                    result.Check(result2);

                    Int32 max = 0, max2 = 0;
                    // The aggregate row comes back in the table named LastJoinRead, with column 0
                    // holding the maximum Position and column 1 holding the maximum ElementId. A
                    // DBNull value or an empty result leaves the corresponding value at 0.
                    DataTable maximumPos = result2.ResultDataSet.Tables["LastJoinRead"];
                    if (maximumPos.Rows.Count > 0)
                    {
                        if (maximumPos.Rows[0].ItemArray[0] != DBNull.Value)
                            max = (Int32)maximumPos.Rows[0].ItemArray[0];

                        if (maximumPos.Rows[0].ItemArray[1] != DBNull.Value)
                            max2 = (Int32)maximumPos.Rows[0].ItemArray[1];
                    }

                    // Only a non-positive maximum Position is kept; any positive maximum is
                    // replaced by 0.
                    if (max > 0)
                    {
                        max = 0;
                    }
                    // The expression text is (max + max2 - 1), then a minus sign, then the
                    // ElementId column name. For example, a maximum Position of 7 and a maximum
                    // ElementId of 120 give max 0 and the text "119-" followed by the column name.
                    // A maximum Position of -5 with the same maximum ElementId gives "114-"
                    // followed by the column name.
                    drutDoColumn = new DrutDoUpdateItem(String.Concat((max + max2 - 1).ToString(), "-", dsSubj.Elements.ElementIdColumn.ColumnName));
                }
                #endregion

                List<IUpdateItem> bleBle = new List<IUpdateItem>();
                bleBle.Add(new CUpdateColumn(dsSubj.Elements.AccountNoColumn, strNewAccountNo));
                if (ChangePosition)
                {
                    // The drutDoColumn built above becomes the value of the Position update item;
                    // it is null here only if ChangePosition is false, and in that case this
                    // branch is not reached.
                    bleBle.Add(new CUpdateColumn(dsSubj.Elements.PositionColumn, drutDoColumn));
                }
                IUpdateItem[] updItems = bleBle.ToArray();

                // The select list covers all six joined tables, matching the tables that the joins
                // bring in.
                IResultColumn[] selectItems = DALMaker.MakeSelectItems(
                    new DataTable[] { dsSubj.Elements, dsSubj.Contractors, dsSubj.Persons, dsSubj.Contacts, dsSubj.TeleItContacts, dsSubj.PostOfficeAddresses });


                // A failing update is folded into the result by Check; the updated rows returned
                // in r are not used beyond that check.
                IDALResult r = DALFExec.ExecuteCmd(new CDALUpdateRequest(dsSubj.Elements, updItems, selectItems, joins, refConds, null, null, null, ResultSetModifiers.None));
                result.Check(r);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #endregion

        [Obsolete("Uzywaj metody IResult SetExAttribsValuesForManyContractors(string ExAttrName, string ExAttrValue, IEnumerable<IIdentifier> contractorsIds, params ICondition[] conditions)", false)]
        [ObsoleteFrom("12.0.34.0")]
        public static IResult SetExAttribsValuesForManyContractors(String ExAttrName, String ExAttrValue, Boolean AppReferencedOnly, IEnumerable<IIdentifier> contractorsIds, params ICondition[] conditions)
        {
            // The AppReferencedOnly argument is dropped, and the call is forwarded unchanged to
            // the overload below.
            return SetExAttribsValuesForManyContractors(ExAttrName, ExAttrValue, contractorsIds, conditions);
        }

        /// <summary>
        /// Public entry point that writes one string value into the extended attribute named
        /// ExAttrName for the selected contractors. It follows the same sequence of validation,
        /// Initialize, state lock and worker, and it returns the worker's checked result directly
        /// from inside the lock.
        /// </summary>
        public static IResult SetExAttribsValuesForManyContractors(String ExAttrName, String ExAttrValue, IEnumerable<IIdentifier> contractorsIds, params ICondition[] conditions)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.SetExAttribsValuesForManyContractors,
                        new CParamValidator("ExAttrName", ExAttrName, null, ""),
                        new CParamValidator("ExAttrValue", ExAttrValue, null)
                        );
            if (result.Error)
            {
                return result;
            }

            if (!result.Check(Initialize()))
            {
                return result;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    return result.Check(_SetExAttribsValuesForManyContractors(ExAttrName, ExAttrValue, contractorsIds, conditions));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe, FContractorsResource.SetExAttribsValuesForManyContractors));
            }

            return result;
        }

        /// <summary>
        /// Builds an update on the ElementExAttributes table, reached from contractors through
        /// their main element. The contractor selection and the attribute name are applied as
        /// conditions on those joins, and the caller's conditions are applied as the WHERE part.
        /// StringValue is then set to ExAttrValue on the attribute rows that match.
        /// </summary>
        private static IResult _SetExAttribsValuesForManyContractors(String ExAttrName, String ExAttrValue, IEnumerable<IIdentifier> contractorsIds, params ICondition[] conditions)
        {
            CResult result = CResult.New("_SetExAttribsValuesForManyContractors");
            try
            {                
                DSSubjects dsSubj = new DSSubjects();
                ICondition[] refConds;
                DALMaker.ReferConditionsColumns(dsSubj, conditions, out refConds);
                CCondition condIn = null;
                // A null contractorsIds means "no id restriction", and only the caller's
                // conditions limit the update. A non-null but empty sequence produces an IN list
                // that holds only -1.
                if (contractorsIds != null)
                {
                    List<Guid> guids = new List<Guid>();
                    List<Int32> ids = new List<Int32>();
                    // The -1 seed guarantees that the Id IN list is never empty, whatever
                    // contractorsIds contains.
                    ids.Add(-1);
                    foreach (IIdentifier contractorsId in contractorsIds)
                    {
                        // Identifiers flagged Global are matched by Guid, and all others by
                        // integer Id. For example, {Id 5, Guid g} splits into ids {-1, 5} and
                        // guids {g}.
                        if ((contractorsId.Kind & IdentifierKind.Global) != 0)
                        {
                            guids.Add(contractorsId.GuidId);
                        }
                        else
                        {
                            ids.Add(contractorsId.IntId);
                        }
                    }

                    condIn = new CCondition(dsSubj.Contractors.IdColumn, SSOperationType.In, ids);
                    if (guids.Count > 0)
                    {
                        // The Guid IN condition is joined with SSLogic.Or, so a contractor is
                        // selected when either its Id or its Guid is listed.
                        condIn = new CCondition(new ICondition[] { condIn, new CCondition(SSLogic.Or, dsSubj.Contractors.GuidColumn, SSOperationType.In, guids) });
                    }
                }
                ICondition[] condIn2;
                if (contractorsIds != null)
                {
                    condIn2 = new ICondition[] { condIn };
                }
                else
                {
                    condIn2 = new ICondition[] { };
                }
                List<IJoinCriteria> joins = new List<IJoinCriteria>();
                // The contractor selection sits on the Contractors-to-Elements join, so it
                // restricts which elements take part in the update.
                joins.Add(new CJoinCriteria(dsSubj.Contractors.MainElementColumn, dsSubj.Elements.GuidColumn, SSJoinType.LeftInner, condIn2));
                // The attribute name filter is placed on the join to ElementExAttributes, so only
                // attributes with exactly this name are joined and updated.
                joins.Add(new CJoinCriteria(dsSubj.Elements.ElementIdColumn, dsSubj.ElementExAttributes.ElementIdColumn, SSJoinType.LeftInner, new CCondition(dsSubj.ElementExAttributes.NameColumn, ExAttrName)));

                joins.Add(new CJoinCriteria(dsSubj.Contractors.MainPersonColumn, dsSubj.Persons.GuidColumn, SSJoinType.LeftOuter));

                joins.Add(new CJoinCriteria(dsSubj.Contractors.ContactGuidColumn, dsSubj.Contacts.GuidColumn, SSJoinType.LeftOuter));

                joins.Add(new CJoinCriteria(dsSubj.Contacts.MainPostOfficeAddressColumn, dsSubj.PostOfficeAddresses.GuidColumn, SSJoinType.LeftOuter));
                joins.Add(new CJoinCriteria(dsSubj.Contacts.MainTeleITContactColumn, dsSubj.TeleItContacts.GuidColumn, SSJoinType.LeftOuter));


                List<IUpdateItem> forUpdate = new List<IUpdateItem>();
                // Only StringValue is written; any other value columns of the attribute stay
                // unchanged.
                forUpdate.Add(new CUpdateColumn(dsSubj.ElementExAttributes.StringValueColumn , ExAttrValue));

                IUpdateItem[] updItems = forUpdate.ToArray();

                IResultColumn[] selectItems = DALMaker.MakeSelectItems(
                    new DataTable[] { dsSubj.Elements, dsSubj.ElementExAttributes, dsSubj.Contractors, dsSubj.Persons, dsSubj.Contacts, dsSubj.TeleItContacts, dsSubj.PostOfficeAddresses });
                IDALResult r = DALFExec.ExecuteCmd(new CDALUpdateRequest(dsSubj.ElementExAttributes, updItems, selectItems, joins, refConds, null, null, null, ResultSetModifiers.None));
                result.Check(r);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }
        #region Event RemovingContractor
        /// <summary>
        /// Legacy subscription stored in a shared SessionData list. The add accessor ignores a
        /// handler that is already present, so each handler can appear at most once. The remove
        /// accessor ignores a handler that is absent.
        /// </summary>
        [Obsolete("Używaj event'u ContractorChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<CancelRemovingContractorEventArgs> RemovingContractor
        {
            add
            {
                // The list object itself serves as the lock, so concurrent adds and removes of the
                // same event cannot interleave their Contains check with the change that follows
                // it.
                lock (SessionData.RemovingContractorHandlers)
                {
                    if (!SessionData.RemovingContractorHandlers.Contains(value))
                    {
                        SessionData.RemovingContractorHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.RemovingContractorHandlers)
                {
                    if (SessionData.RemovingContractorHandlers.Contains(value))
                    {
                        SessionData.RemovingContractorHandlers.Remove(value);
                    }
                }
            }
        }
        #endregion Event RemovingContractor

        #region Event RemovedContractor
        /// <summary>
        /// Same pattern as RemovingContractor, using the RemovedContractor handler list in
        /// SessionData.
        /// </summary>
        [Obsolete("Używaj event'u ContractorChanged")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<RemovedContractorEventArgs> RemovedContractor
        {
            add
            {
                lock (SessionData.RemovedContractorHandlers)
                {
                    if (!SessionData.RemovedContractorHandlers.Contains(value))
                    {
                        SessionData.RemovedContractorHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.RemovedContractorHandlers)
                {
                    if (SessionData.RemovedContractorHandlers.Contains(value))
                    {
                        SessionData.RemovedContractorHandlers.Remove(value);
                    }
                }
            }
        }
        #endregion Event RemovedContractor

        #region Event AddingContractor
        /// <summary>
        /// Same pattern as RemovingContractor. The list stored here is the one that
        /// OnAddingContractor walks to let handlers veto an add.
        /// </summary>
        [Obsolete("Używaj event'u ContractorChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<CancelAddingContractorEventArgs> AddingContractor
        {
            add
            {
                lock (SessionData.AddingContractorHandlers)
                {
                    if (!SessionData.AddingContractorHandlers.Contains(value))
                    {
                        SessionData.AddingContractorHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.AddingContractorHandlers)
                {
                    if (SessionData.AddingContractorHandlers.Contains(value))
                    {
                        SessionData.AddingContractorHandlers.Remove(value);
                    }
                }
            }
        }
        #endregion Event AddingContractor

        #region Event AddedContractor
        /// <summary>
        /// Same pattern as RemovingContractor, using the AddedContractor handler list in
        /// SessionData.
        /// </summary>
        [Obsolete("Używaj event'u ContractorChanged")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<AddedContractorEventArgs> AddedContractor
        {
            add
            {
                lock (SessionData.AddedContractorHandlers)
                {
                    if (!SessionData.AddedContractorHandlers.Contains(value))
                    {
                        SessionData.AddedContractorHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.AddedContractorHandlers)
                {
                    if (SessionData.AddedContractorHandlers.Contains(value))
                    {
                        SessionData.AddedContractorHandlers.Remove(value);
                    }
                }
            }
        }
        #endregion Event AddedContractor

        #region Event ModifiedContractor
        /// <summary>
        /// Same pattern as RemovingContractor, using the ModifiedContractor handler list in
        /// SessionData.
        /// </summary>
        [Obsolete("Używaj event'u ContractorChanged")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<ModifiedContractorEventArgs> ModifiedContractor
        {
            add
            {
                lock (SessionData.ModifiedContractorHandlers)
                {
                    if (!SessionData.ModifiedContractorHandlers.Contains(value))
                    {
                        SessionData.ModifiedContractorHandlers.Add(value);
                    }
                }
            }
            remove
            {
                lock (SessionData.ModifiedContractorHandlers)
                {
                    if (SessionData.ModifiedContractorHandlers.Contains(value))
                    {
                        SessionData.ModifiedContractorHandlers.Remove(value);
                    }
                }
            }
        }
        #endregion Event ModifiedContractor
        
        #region F...Contractor...
        /// <summary>
        /// Returns true when deletion may proceed. The cancel reason starts as the default resource
        /// text and is replaced only when a handler has cancelled and supplied a non-empty reason.
        /// </summary>
        private static bool OnRemovingContractor(IIdentifier delId, out string cancelReason)
        {
            CancelContractorChangingEventArgs args = new CancelContractorChangingEventArgs(delId, DataChangeType.Delete);
            // The args object carries the contractor id and the Delete change type into
            // CanChangeContractor, and its Cancel flag is read afterwards.
            CanChangeContractor(args);
            cancelReason = FContractorsResource.RemovingContractorCancelled;
            if (args.Cancel)
            {
                if (!String.IsNullOrEmpty(args.CancelReason))
                {
                    cancelReason = args.CancelReason;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true when the add may proceed. During replication no handlers run and the add
        /// always proceeds. Otherwise the handlers are called in list order, and the first one that
        /// sets Cancel stops the loop and returns false. The cancel reason is always the fixed
        /// resource text.
        /// </summary>
        private static bool OnAddingContractor(IContractor contractor, out string cancelReason)
        {
            cancelReason = FContractorsResource.Ex_AddingContractorCancelled;
            if (!ReplicationScope.ReplicationInProgress)
            {
                CResult result = new CResult("OnAddingContractor(IContractor contractor)");
                foreach (EventHandler<CancelAddingContractorEventArgs> handler in SessionData.AddingContractorHandlers)
                {
                    // Each handler receives its own args object built from the contractor, so one
                    // handler's Cancel flag never carries over into the next handler's call.
                    CancelAddingContractorEventArgs args = new CancelAddingContractorEventArgs(new CContractor(contractor));
                    result.Check(HandlersInvoker.Invoke<CancelAddingContractorEventArgs>(handler, null, args));

                    if (args.Cancel)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Raises ContractorChanged with the Modify type for a contractor that has just been
        /// changed. It is skipped during replication, and it is also skipped when the contractor
        /// can no longer be loaded.
        /// </summary>
        private static void OnModifiedContractor(IIdentifier contractorId)
        {
            if (!ReplicationScope.ReplicationInProgress)
            {
                IContractor modifiedContractor = null;
                // The contractor is loaded again so that the event carries its current state. The
                // result of the lookup is not checked; only a null contractor suppresses the
                // event.
                GetContractor(contractorId, out modifiedContractor);
                if (modifiedContractor != null)
                {
                    InvokeContractorChanged(new ContractorChangedEventArgs(null, modifiedContractor, DataChangeType.Modify, null));
                }
            }
        }
        #endregion F...Contractor...

        #region ReplicationHandler

        /// <summary>
        /// Replication helper that supplies an empty contractors table together with a result that
        /// holds no errors.
        /// </summary>
        private static IResult NewTable(out DSSubjects.ContractorsDataTable table)
        {
            table = new DSSubjects.ContractorsDataTable();
            return new CResult("");
        }

        /// <summary>
        /// Turns a replicated row into an IContractor by reloading the contractor by both its Id
        /// and its Guid. A row of another DataRow type makes the cast throw, and the exception
        /// message is recorded; a null row reaches the else branch.
        /// </summary>
        private static IResult MakeFromRow(DataRow row, out IContractor iContractor)
        {
            iContractor = null;
            CResult result = new CResult("FContractors.MakeFromRow");
            try
            {
                DSSubjects.ContractorsRow contractor = (DSSubjects.ContractorsRow)row;
                if (contractor != null)
                {
                    // The third argument false is passed straight through to _GetContractor, and
                    // any error from that lookup is added to this result.
                    result.Add(_GetContractor(new CIdentifier(contractor.Id, contractor.Guid), out iContractor, false));
                    if (iContractor == null)
                    {
                        result.Add(new ContractorNotFoundException(new CIdentifier(contractor.Id, contractor.Guid)));
                    }
                }
                else
                {
                    result.Add(new Exception("Nieprawidłowy typ danych"));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Sets shouldReplicate to true for every call; the object, the target and the row state
        /// are not consulted.
        /// </summary>
        private static IResult DoSaveInReplication(IContractor obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldReplicate)
        {
            shouldReplicate = true;
            CResult result = new CResult("");
            return result;
        }

        /// <summary>
        /// The two contractors are treated as equal only when neither is null and CompareTo returns
        /// 0. A null on either side leaves equal false, with no error in the result.
        /// </summary>
        private static IResult CompareForReplication(IContractor objMaster, IContractor objSlave, out bool equal)
        {
            equal = false;
            CResult result = new CResult("FContractors.CompareForReplication");
            if (objMaster == null || objSlave == null)
            {
                return result;
            }

            equal = objMaster.CompareTo(objSlave) == 0;

            return result;
        }

        #endregion ReplicationHandler
    }
}
