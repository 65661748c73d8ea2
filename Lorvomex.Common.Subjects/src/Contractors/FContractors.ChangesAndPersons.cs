/*
 * Handles contractor change events and the links between contractors and their persons. Three
 * handler lists in SessionData back the ContractorChanging, Synchronous_ContractorChanged and
 * ContractorChanged events. Each add or remove locks its list and routes duplicate or missing
 * registrations to EVRIVIKUtility.Verify. CanChangeContractor consults the changing and removing
 * handlers so they can veto an edit. The two invoke paths then call the changed handlers, directly
 * or through HandlersInvoker.BeginInvoke. The person methods read or edit PersonsContractors rows
 * keyed by contractor Guid, and most of them validate ids and call Initialize before reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Users;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Licencing;

namespace Lorvomex.Common.Subjects.Contractors
{
    #region FContractors

    /// <summary>
    /// Podsystem kontrahentów.
    /// </summary>
    public static partial class FContractors
    {
        #region Session Data

        /// <summary>
        /// Stores the change, wrapped in DataChangedEventArgs, in FContext under
        /// GE_CHANGED_CONTRACTOR_KEY inside a fixed named context. The outcome goes to
        /// CResult.Verify rather than back to the caller. InvokeContractorChanged queues this
        /// through BeginInvoke only when args.RemoteNotification is null.
        /// </summary>
        private static void NotifyRemoteServiceOnChangedContractor(ContractorChangedEventArgs args)
        {
            CResult.Verify(FContext.SetValue(GE_CHANGED_CONTRACTOR_KEY,
                        new DataChangedEventArgs(args),
                        "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        /// <summary>
        /// Runs the veto checks before a contractor change. A handler can stop the change either
        /// through a failing result or by setting Cancel on the args. Every exit, including the
        /// early returns, passes through the finally block, which turns a cancellation that
        /// produced no error into a ContractorChangeCancelledException.
        /// </summary>
        private static IResult CanChangeContractor(CancelContractorChangingEventArgs args)
        {
            CResult result = EVRIVIKParamsValidator.Validate("CanChangeContractor",
                new CParamValidator("args", args));

            try
            {
                // While replication is in progress no veto is consulted, and result reaches the
                // finally block holding only the validation outcome.
                if (!ReplicationScope.ReplicationInProgress)
                {
                    // skasowanie
                    if (args.ChangeType == DataChangeType.Delete)
                    {
                        // Deletion is refused whenever the session state is WithCommonData or
                        // CommonData. None of the handlers are asked in that case.
                        if ((FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData) ||
                            (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData))
                        {
                            result.Add(new CannotDeleteWithCommonDataException("kontrahenci"));
                            return result;
                        }
                    }

                    // sprawdzenie na podstawie handlera, czy mozna zmienic Kontrahenta
                    foreach (EventHandler<CancelContractorChangingEventArgs> handler in SessionData.ContractorChangingHandlers)
                    {
                        // Every changing handler gets a null sender and the same args object, so a
                        // Cancel set by one is visible to the next. The first handler whose result
                        // fails Check ends the loop, and the remaining handlers are skipped.
                        if (!result.Check(HandlersInvoker.Invoke(handler, new object[] { null, args })))
                            return result;
                    }

                    // Only a null list ends the checks here. An empty list simply runs no
                    // iterations below.
                    if (SessionData.RemovingContractorHandlers == null)
                        return result;

                    // Removing handlers are asked only for deletions. Add and Modify changes never
                    // reach them.
                    if (args.ChangeType == DataChangeType.Delete)
                    {
                        foreach (EventHandler<CancelRemovingContractorEventArgs> handler in SessionData.RemovingContractorHandlers)
                        {
                            // Each handler gets fresh args built from the contractor id, so one
                            // handler's Cancel does not carry over to the next. A failing handler
                            // result is merged but does not stop the loop. Only Cancel does.
                            CancelRemovingContractorEventArgs arg = new CancelRemovingContractorEventArgs(args.ContractorId);
                            result.Check(HandlersInvoker.Invoke(handler, null, arg));
                            if (arg.Cancel)
                            {
                                // A null or empty reason falls back to the resource text. For
                                // example, Cancel = true with CancelReason "" cancels the change
                                // with RemovingContractorCancelled.
                                args.CancelChange(arg.CancelReason != null &&
                                                        arg.CancelReason.Length > 0
                                                        ? arg.CancelReason
                                                        : FContractorsResource.RemovingContractorCancelled);
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception is recorded and also cancels the change, using the exception
                // message as the reason.
                result.Add(e);
                args.CancelChange(e.Message);
            }
            finally
            {
                // Here a change cancelled by a handler that reported no error still ends as an
                // error in the returned result, carrying the reason and the change type. If the
                // result already failed, nothing more is added.
                if (result && args.Cancel)
                {
                    result.Add(new ContractorChangeCancelledException(args.CancelReason, args.ChangeType));
                }
            }

            return result;
        }
        #endregion
        #region Zdażenie Syncronize

        /// <summary>
        /// Adding the same delegate twice, or removing one that was never added, does not throw to
        /// the caller; the exception is passed to EVRIVIKUtility.Verify.
        /// </summary>
        public static event EventHandler<ContractorChangedEventArgs> Synchronous_ContractorChanged
        {
            // Null delegates are ignored. Locking on the list itself makes the duplicate test and
            // the Add a single step with respect to the other accessors of this list.
            add
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.Synchronous_ContractorChangedHandlers)
                        {
                            if (SessionData.Synchronous_ContractorChangedHandlers.Contains(value))
                            {
                                // The throw sits inside the try, so it only reaches
                                // EVRIVIKUtility.Verify and never escapes the add accessor itself.
                                throw new ContractorHandlerAlreadyRegisteredException();
                            }
                            SessionData.Synchronous_ContractorChangedHandlers.Add(value);
                        }
                    }
                    catch (Exception ex)
                    {
                        EVRIVIKUtility.Verify(new CResult("RegisterForSynchronous_ContractorChanged", ex));
                    }
                }
            }
            // Removal is the mirror of add: an unknown delegate raises
            // ContractorHandlerNotRegisteredWarning, which is caught and passed to Verify.
            remove
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.Synchronous_ContractorChangedHandlers)
                        {
                            if (SessionData.Synchronous_ContractorChangedHandlers.Contains(value))
                            {
                                SessionData.Synchronous_ContractorChangedHandlers.Remove(value);
                            }
                            else
                            {
                                throw new ContractorHandlerNotRegisteredWarning();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        EVRIVIKUtility.Verify(new CResult("UnregisterForSynchronous_ContractorChanged", ex));
                    }
                }
            }
        }
        /// <summary>
        /// Public entry that builds the args from the id and change type, passing null as the third
        /// constructor argument.
        /// </summary>
        public static IResult Invoke_Synchronous_ContractorChanged(IIdentifier contractorId, DataChangeType changeType)
        {
            return Invoke_Synchronous_ContractorChanged(new ContractorChangedEventArgs(contractorId, changeType, null));
        }

        /// <summary>
        /// Calls the synchronous handlers one after another with a null sender. The validation
        /// result is returned at once if it fails.
        /// </summary>
        private static IResult Invoke_Synchronous_ContractorChanged(ContractorChangedEventArgs args)
        {
            CResult result = EVRIVIKParamsValidator.Validate("Invoke_Synchronous_ContractorChanged",
                new CParamValidator("args", args));

            if (!result)
                return result;

            try
            {
                foreach (EventHandler<ContractorChangedEventArgs> deleg in SessionData.Synchronous_ContractorChangedHandlers)
                {
                    // Each handler result is merged into result and the loop keeps going. Unlike
                    // CanChangeContractor, one failing handler does not stop the later ones.
                    result.Check(HandlersInvoker.Invoke(deleg, new object[] { null, args }));
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by the loop itself ends the iteration, and any handlers not
                // yet called are skipped.
                result.Add(ex);
            }

            return result;
        }
        #endregion
        #region Zdażenie Asyncronize

        /// <summary>
        /// Same registration rules as Synchronous_ContractorChanged, but on a separate list of
        /// ResultEventHandler delegates that InvokeContractorChanged starts through BeginInvoke.
        /// </summary>
        public static event ResultEventHandler<ContractorChangedEventArgs> ContractorChanged
        {
            add
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.ContractorChangedHandlers)
                        {
                            if (SessionData.ContractorChangedHandlers.Contains(value))
                            {
                                throw new ContractorHandlerAlreadyRegisteredException();
                            }
                            SessionData.ContractorChangedHandlers.Add(value);
                        }
                    }
                    catch (Exception ex)
                    {
                        EVRIVIKUtility.Verify(new CResult("RegisterForContractorChanged", ex));
                    }
                }
            }
            remove
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.ContractorChangedHandlers)
                        {
                            if (SessionData.ContractorChangedHandlers.Contains(value))
                            {
                                SessionData.ContractorChangedHandlers.Remove(value);
                            }
                            else
                            {
                                throw new ContractorHandlerNotRegisteredWarning();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        EVRIVIKUtility.Verify(new CResult("UnregisterForContractorChanged", ex));
                    }
                }
            }
        }
        /// <summary>
        /// Public entry that wraps the id and change type in ContractorChangedEventArgs, with null
        /// as the third constructor argument.
        /// </summary>
        public static IResult InvokeContractorChanged(IIdentifier contractorId, DataChangeType dcht)
        {
            return InvokeContractorChanged(new ContractorChangedEventArgs(contractorId, dcht, null));
        }

        /// <summary>
        /// Fans one change out to three targets in order: the general ContractorChanged handlers,
        /// the remote notification, and the handler list that matches the change type. The result
        /// of each BeginInvoke is merged with Check, so a failure in one does not stop the later
        /// steps.
        /// </summary>
        private static IResult InvokeContractorChanged(ContractorChangedEventArgs args)
        {
            CResult result = EVRIVIKParamsValidator.Validate("InvokeContractorChanged",
                new CParamValidator("args", args));

            if (!result)
                return result;

            try
            {
                result.Check(HandlersInvoker.BeginInvoke(SessionData.ContractorChangedHandlers,
                                                                        null,
                                                                        args));

                // The remote notification is queued only when args.RemoteNotification is null.
                // Args that already carry a notification skip this step.
                if (args.RemoteNotification == null)
                    result.Check(HandlersInvoker.BeginInvoke(new[] { new NotifyRemoteServiceOnChangedContractorDelegate(NotifyRemoteServiceOnChangedContractor) },
                                                                            args));

                // Every specific list gets new args holding only the contractor id. A ChangeType
                // other than Add, Modify or Delete starts none of them.
                switch (args.ChangeType)
                {
                    case DataChangeType.Add:
                        result.Check(HandlersInvoker.BeginInvoke(SessionData.AddedContractorHandlers,
                                                            null, new AddedContractorEventArgs(args.ContractorId)));
                        break;

                    case DataChangeType.Modify:
                        result.Check(HandlersInvoker.BeginInvoke(SessionData.ModifiedContractorHandlers,
                                                            null, new ModifiedContractorEventArgs(args.ContractorId)));
                        break;

                    case DataChangeType.Delete:
                        result.Check(HandlersInvoker.BeginInvoke(SessionData.RemovedContractorHandlers,
                                                            null, new RemovedContractorEventArgs(args.ContractorId)));
                        break;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion
        #region Changing
        /// <summary>
        /// Holds the handlers that CanChangeContractor asks before a change. Registration follows
        /// the same duplicate and missing rules as the two changed events.
        /// </summary>
        public static event EventHandler<CancelContractorChangingEventArgs> ContractorChanging
        {
            add
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.ContractorChangingHandlers)
                        {
                            if (SessionData.ContractorChangingHandlers.Contains(value))
                            {
                                throw new ContractorHandlerAlreadyRegisteredException();
                            }
                            SessionData.ContractorChangingHandlers.Add(value);
                        }
                    }
                    catch (Exception ex)
                    {
                        EVRIVIKUtility.Verify(new CResult("RegisterForContractorChanging", ex));
                    }
                }
            }
            remove
            {
                if (value != null)
                {
                    try
                    {
                        lock (SessionData.ContractorChangingHandlers)
                        {
                            if (SessionData.ContractorChangingHandlers.Contains(value))
                            {
                                SessionData.ContractorChangingHandlers.Remove(value);
                            }
                            else
                            {
                                throw new ContractorHandlerNotRegisteredWarning();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        EVRIVIKUtility.Verify(new CResult("UnregisterForContractorChanging", ex));
                    }
                }
            }
        }

        #endregion

        #region Refs

        /// <summary>
        /// Returns only the validation of contractorsIds. Nothing else is read or written.
        /// </summary>
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFromAttribute("12.0.32.0")]
        public static IResult RemoveContractorsReferences(
                                            IEnumerable<IIdentifier> contractorsIds)
        {
            return EVRIVIKParamsValidator.Validate(FContractorsResource.RemoveContractorsReferences,
                new CParamValidator("contractorsIds", contractorsIds));
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFromAttribute("12.0.32.0")]
        public static IResult RemoveContractorReference(IIdentifier contractorId)
        {
            // Uses the current FApplication.InstanceId as the only application and delegates to
            // RemoveContractorReferences.
            return RemoveContractorReferences(contractorId, new[] { FApplication.InstanceId });
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFromAttribute("12.0.32.0")]
        public static IResult RemoveContractorReferences(IIdentifier contractorId,
                                                            ICollection<string> apps)
        {
            // The id passes only when it is non-null, not empty, and has the Global bit in its
            // Kind. No other work follows the validation.
            return EVRIVIKParamsValidator.Validate(FContractorsResource.RemoveContractorsReferences,
                new CParamValidator("contractorId", contractorId,
                                        (contractorId != null &&
                                            !CIdentifier.IsNullOrEmpty(contractorId) &&
                                            IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global))));
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFromAttribute("12.0.32.0")]
        public static IResult AddContractorReference(IIdentifier contractorId)
        {
            // Uses the current FApplication.InstanceId as the only application and delegates to
            // AddContractorReferences.
            return AddContractorReferences(contractorId, new[] { FApplication.InstanceId });
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFromAttribute("12.0.32.0")]
        public static IResult AddContractorReferences(IIdentifier contractorId,
                                                        ICollection<string> apps)
        {
            // Validates the id with the same Global rule as the removal path, and requires apps to
            // be supplied. The validation result is all that is returned.
            return EVRIVIKParamsValidator.Validate(FContractorsResource.AddContractorReference,
                new CParamValidator("contractorId", contractorId,
                                        (contractorId != null &&
                                            !CIdentifier.IsNullOrEmpty(contractorId) &&
                                            IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global))),
                new CParamValidator("apps", apps));
        }

        #endregion

        #region GetPersonsFromContractor

        /// <summary>
        /// Returns the person in the first PersonsContractors row for the contractor, ordered by
        /// PersonOrder. person is null when the contractor has no linked persons.
        /// </summary>
        public static IResult GetFirstPersonFromContractor(IIdentifier contractorId,
                                out IPerson person)
        {
            // Both validators test contractorId: the first rejects null and CIdentifier.Empty, and
            // the second requires the Global bit in Kind. Both checks are needed because GuidId is
            // used in the query below.
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.GetPersonsFromContractor,
                new CParamValidator("contractorId", contractorId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("contractorId2", contractorId,
                                        contractorId != null &&
                                        IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global)));
            // person is set before any early return, so every caller gets null on a failed
            // validation or Initialize.
            person = null;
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
                    DSSubjects.PersonsContractorsDataTable PersonsContractors = new DSSubjects.PersonsContractorsDataTable();
                    CDALRequest request = DALMaker.MakeReadRequest(PersonsContractors,
                        new ICondition[] {new CCondition(PersonsContractors.ContractorGuidColumn, contractorId.GuidId)},
                        new IOrderedCol[] {new COrderedCol(PersonsContractors, PersonsContractors.PersonOrderColumn)});
                    // Only one row is fetched, the first in PersonOrder order.
                    request.RowsToRetrieve = 1;
                    result.Check(DALFExec.ExecuteCmd(request));
                    if (result.Error) { return result; }
                    CIdentifier guid = CIdentifier.Empty;
                    // The loop keeps the Guid of the last row seen. With RowsToRetrieve at 1 that
                    // is the single fetched row.
                    foreach (DSSubjects.PersonsContractorsRow PersonContractor in PersonsContractors)
                    {
                        guid = new CIdentifier(PersonContractor.PersonGuid);
                    }
                    // When no link row exists, guid stays Empty, GetPerson is not called, and the
                    // result is returned without an error.
                    if (!guid.Equals(CIdentifier.Empty))
                    {
                        result.Check(FPersons.GetPerson(guid, out person));
                    }


                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the contractor's persons keyed by their PersonOrder. The persons are fetched
        /// with one join read and then loaded one by one through FPersons.GetPerson.
        /// </summary>
        public static IResult GetPersonsFromContractor(IIdentifier contractorId,
                                out Dictionary<Int32, IPerson> persons)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.GetPersonsFromContractor,
                new CParamValidator("contractorId", contractorId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("contractorId2", contractorId,
                                        contractorId != null &&
                                        IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global)));

            // The dictionary is created before the error checks, so the out value is never null,
            // even on failure.
            persons = new Dictionary<int, IPerson>();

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
                    DSSubjects ds = new DSSubjects();
                    // Joins Persons to PersonsContractors through the
                    // FK_Persons_PersonsContractors relation and filters on the contractor Guid.
                    // No ordering is requested here.
                    CDALRequest req = DALMaker.MakeJoinReadRequest(
                        ds.Persons, new[] { ds.Persons },
                        new[] { new CJoinCriteria(ds.Relations["FK_Persons_PersonsContractors"]) },
                        new[] { new CCondition(ds.PersonsContractors.ContractorGuidColumn, contractorId.GuidId) },
                        new IOrderedCol[] { },
                        new IAggregate[] { });

                    // sortowanie razem z odczytem,
                    CResultColumn rc = new CResultColumn(ds.PersonsContractors.PersonOrderColumn, true);
                    // Adds PersonOrder from PersonsContractors to the selected columns, so the
                    // joined rows carry the order value the loop below reads.
                    List<IResultColumn> resultColumns = new List<IResultColumn>();
                    resultColumns.Add(rc);
                    KeyValuePair<string, List<IResultColumn>> pair
                        = new KeyValuePair<string, List<IResultColumn>>(ds.PersonsContractors.TableName, resultColumns);
                    req.SelectItem.Add(pair);

                    IDALResult res = DALFExec.ExecuteCmd(req);
                    result.Check(res);
                    if (result.Error) { return result; }

                    DSSubjects.PersonsDataTable localTable = new DSSubjects.PersonsDataTable();
                    // Merging with MissingSchemaAction.Add copies the joined PersonOrder column
                    // into the typed Persons table, which has no such column of its own.
                    localTable.Merge(res.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Add);

                    foreach (DSSubjects.PersonsRow row in localTable)
                    {
                        // The column is read by name because it is not part of the typed
                        // PersonsRow. The cast assumes a non-null int.
                        int personOrder = (int)row[ds.PersonsContractors.PersonOrderColumn.ColumnName];
                        IPerson person;
                        result.Check(FPersons.GetPerson(new CIdentifier(row.Id, row.Guid), out person));
                        // Dictionary.Add throws on a repeated key. If two links share PersonOrder
                        // 1, the second throws, the catch records it, and persons keeps the
                        // entries added before that row. A person is added even when GetPerson's
                        // result failed, because Check does not stop the loop.
                        persons.Add(personOrder, person);
                    }

                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Reads the contractor row that matches contractorId on either Id or Guid through
        /// MakeIdentifierCondition. It then loads the person stored in MainPerson.
        /// </summary>
        internal static IResult GetMainPerson(IIdentifier contractorId,
                    out IPerson mainPerson)
        {
            CResult result = EVRIVIKParamsValidator.Validate(@"GetMainPerson ",
                        new CParamValidator("contractorId", contractorId, new object[] { null, CIdentifier.Empty }),
                        new CParamValidator("contractorId2", contractorId, contractorId != null && IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global)));
            // mainPerson starts as null, so a missing contractor or an empty MainPerson both
            // return null with the validation result.
            mainPerson = null; 
            try
            {
                DSSubjects.ContractorsDataTable Contractors = new DSSubjects.ContractorsDataTable();

                // The read outcome goes to EVRIVIKUtility.Verify instead of being merged into
                // result with Check.
                EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(
                                DALMaker.MakeReadRequest(Contractors,
                                    new ICondition[]
                                        {
                                                DALMaker.MakeIdentifierCondition(contractorId,
                                                                                Contractors.IdColumn,
                                                                                Contractors.GuidColumn)
                                        })));

                DSSubjects.ContractorsRow con;
                // When no contractor matches, the method returns here with mainPerson still null.
                if (Contractors.Count > 0)
                {
                    con = Contractors[0];
                }
                else
                {
                    return result;
                }

                // A null MainPerson column leaves mainPerson null. Otherwise the person is loaded
                // by Guid, and that outcome also goes through Verify.
                if (!con.IsMainPersonNull())
                {
                    EVRIVIKUtility.Verify(FPersons.GetPerson(new CIdentifier(con.MainPerson), out mainPerson));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        #region AbstraktGetPersonsFromContractor
        /// <summary>
        /// A lighter overload that returns only person identifiers, keyed by PersonOrder and read
        /// straight from PersonsContractors, with no Persons lookup.
        /// </summary>
        public static IResult GetPersonsFromContractor(IIdentifier contractorId,
                                out Dictionary<Int32, IIdentifier> persons)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.GetPersonsFromContractor,
                new CParamValidator("contractorId", contractorId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("contractorId2", contractorId,
                                        contractorId != null &&
                                        IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global)));

            // Created before the error checks so that the out value is never null.
            persons = new Dictionary<int, IIdentifier>();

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
                    DSSubjects.PersonsContractorsDataTable PersonsContractors = new DSSubjects.PersonsContractorsDataTable();

                    IDALRequest request = DALMaker.MakeReadRequest(PersonsContractors,
                        new ICondition[] {new CCondition(PersonsContractors.ContractorGuidColumn, contractorId.GuidId)},
                        new IOrderedCol[] {new COrderedCol(PersonsContractors, PersonsContractors.PersonOrderColumn)});

                    result.Check(DALFExec.ExecuteCmd(request));

                    if (result.Error) { return result; }

                    foreach (DSSubjects.PersonsContractorsRow PersonContractor in
                                            PersonsContractors)
                    {
                        // Identifiers are built from PersonGuid alone. A repeated PersonOrder
                        // makes Add throw, the catch records it, and the loop stops there.
                        persons.Add(PersonContractor.PersonOrder,
                            new CIdentifier(PersonContractor.PersonGuid));
                    }
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }


            return result;
        }
        #endregion

        #region Zarządzanie osobami

        /// <summary>
        /// Checks that both ids are non-empty and Global, calls Initialize, then runs the
        /// transactional removal while holding the state lock. If the removal throws, the CannotExe
        /// info message is added.
        /// </summary>
        public static IResult RemovePersonFromContractor(IIdentifier personId, IIdentifier contractorId)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.RemovePersonFromContractor,
                new CParamValidator("personId", personId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("personId2", personId,
                                        personId != null &&
                                        IdentifierKind.Global == (personId.Kind & IdentifierKind.Global)),
                new CParamValidator("contractorId", contractorId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("contractorId2", contractorId,
                                        contractorId != null &&
                                        IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global)));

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
                    result.Check(_RemovePersonFromContractor(personId, contractorId));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe,
                                FContractorsResource.RemovePersonFromContractor));
            }

            return result;
        }

        /// <summary>
        /// Removes the link between a person and a contractor in one transaction. It deletes the
        /// link rows, clears the contractor's MainPerson if it pointed at this person, then calls
        /// FPersons._RepairPersonKindClasif. Complete is called only on paths without an error, and
        /// the using block disposes the scope on every path.
        /// </summary>
        private static IResult _RemovePersonFromContractor(IIdentifier personId, IIdentifier contractorId)
        {
            CResult result = CResult.New(FContractorsResource.RemovePersonFromContractor);

            try
            {
                using (TransScope scope = new TransScope())
                {
                    DSSubjects.PersonsContractorsDataTable PersonsContractors = new DSSubjects.PersonsContractorsDataTable();

                    IDALRequest request = DALMaker.MakeReadRequest(PersonsContractors,
                        new ICondition[]
                            {
                                    new CCondition(PersonsContractors.PersonGuidColumn, personId.GuidId),
                                    new CCondition(PersonsContractors.ContractorGuidColumn, contractorId.GuidId)
                            });

                    result.Check(DALFExec.ExecuteCmd(request));
                    // A missing link is reported as a warning. The scope is still completed, since
                    // nothing has changed at this point.
                    if (PersonsContractors.Rows.Count < 1)
                    {
                        result.Add(new RemovingPersonInContractorNotFoundWarning());
                        scope.Complete();
                        return result;
                    }

                    foreach (DSSubjects.PersonsContractorsRow PersonContractor in
                                            PersonsContractors)
                    {
                        // Rows are only marked deleted here. The save command on the next step
                        // writes the deletions.
                        PersonContractor.Delete();
                    }

                    result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", PersonsContractors));

                    DSSubjects.ContractorsDataTable Contractors = new DSSubjects.ContractorsDataTable();

                    // Matches the contractor only if its MainPerson equals this person. Any other
                    // main person stays as it is.
                    request = DALMaker.MakeReadRequest(Contractors,
                        new ICondition[]
                            {
                                    new CCondition(Contractors.GuidColumn, contractorId.GuidId),
                                    new CCondition(Contractors.MainPersonColumn, personId.GuidId)
                            });

                    result.Check(DALFExec.ExecuteCmd(request));
                    if (Contractors.Rows.Count > 0)
                    {
                        (Contractors.Rows[0] as DSSubjects.ContractorsRow).SetMainPersonNull();
                        result.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", Contractors));
                    }

                    // Any error from the save or read steps returns before Complete.
                    if (result.Error) return result;

                    result.Check(FPersons._RepairPersonKindClasif(personId));

                    // The person-kind repair must succeed too, or the scope is left uncompleted.
                    if (!result.Error)
                        scope.Complete();

                    // The modified-person notice goes out only after Complete is called, and only
                    // when no step reported an error.
                    if (!result.Error)
                        FPersons.OnModifiedPerson(personId);

                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion

        #region Zarządzanie kolejnością osób w kontrahencie

        /// <summary>
        /// Validates both ids in the same way as RemovePersonFromContractor, plus personOrder. It
        /// then calls Initialize and passes the order change to _ChangePersonOrderInContractor
        /// while holding the state lock. If that call throws, the CannotExe info message is added.
        /// </summary>
        public static IResult ChangePersonOrderInContractor(IIdentifier personId, IIdentifier contractorId, int personOrder)
        {
            CResult result = EVRIVIKParamsValidator.Validate(FContractorsResource.ChangePersonOrderInContractor,
                new CParamValidator("personId", personId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("personId2", personId,
                                        personId != null &&
                                        IdentifierKind.Global == (personId.Kind & IdentifierKind.Global)),
                new CParamValidator("contractorId", contractorId,
                                        new object[] { null,
                                            CIdentifier.Empty }),
                new CParamValidator("contractorId2", contractorId,
                                        contractorId != null &&
                                        IdentifierKind.Global == (contractorId.Kind & IdentifierKind.Global)),
                new CParamValidator("personOrder", personOrder));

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
                    result.Check(_ChangePersonOrderInContractor(personId, contractorId, personOrder));
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
                result.AddInfo(EVRIVIKUtility.FormatString(SubjectsResource.CannotExe,
                                FContractorsResource.ChangePersonOrderInContractor));
            }

            return result;
        }
        #endregion
    }
    #endregion
}
