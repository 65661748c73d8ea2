/*
 * Keeps per-session registration of handlers that may veto adding, modifying or deleting structure
 * elements and their extra attributes, and wires elements into the context, criteria, conflict and
 * data-access registries. A static constructor subscribes to session opening. Each opened session
 * then hooks firm logon and logoff, entity registration and remote value-change notifications, so
 * Initialize runs on logon and Deinitialize on logoff. Mutable state (initialization flags,
 * context tag, handler dictionaries, important attribute GUIDs) lives in a SessionData object
 * stored in the current session. The CanChange methods ask the handlers for the element kind, then
 * those under CIdentifier.Empty, and report a cancellation either as a
 * StructsActionCancelledException in the result or as a cancel on the event args.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Conflicts;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Operacje na elementach struktur.
    /// </summary>
    public static partial class FElements
    {
        #region Kontekst

        /// <summary>
        /// Klucz kontekstu w którym zapisywane jest drzewo kontekstów do notyfikacji.
        /// </summary>
        public const string CTX_KEY__ELEMENTS = "FElements";

        /// <summary>
        /// Tag returned by FContext.DefineContext when Initialize creates the elements context;
        /// Deinitialize hands it back to UnDefineContext, so it is kept in the current session's
        /// data between those two calls.
        /// </summary>
        private static string m_Str_CTX_KEY__ELEMENTS_tag
        {
            get { return m_SessionData.m_Str_CTX_KEY__ELEMENTS_tag; }
            set { m_SessionData.m_Str_CTX_KEY__ELEMENTS_tag = value; }
        }

        /// <summary>
        /// Klucz kontekstu służący do notyfikacji <B>BSFImport</B> o dodaniu lub usunięciu elementów.
        /// </summary>
        public const string CTX_KEY__ELEMENT_CHANGED = "ElementAddedOrDeleted";

        /// <summary>
        /// Klucz kontekstu służący do notyfikacji <B>BSFImport</B> o dodaniu lub usunięciu elementów.
        /// </summary>
        public static readonly IContextKey CtxKeyElementAddedOrDeleted =
            new CContextKey(CTX_KEY__ELEMENTS, CTX_KEY__ELEMENT_CHANGED);

        #endregion




        #region Nazwy repliakcyjnych Guidów operacji

        /// <summary>
        /// Identyfikator operacji parametry elementów struktur.
        /// </summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly Guid OperationGuid_ModifyElement = new Guid("6C43C16D-EFA9-4387-B87D-6C58DA0C0BC1");

        /// <summary>
        /// Identyfikator operacji dodanie elementu struktur.
        /// </summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly Guid OperationGuid_AddElement = new Guid("A561E3DD-1CBE-439c-97E7-EE87D1F4E9D2");

        /// <summary>
        /// Identyfikator operacji usunięcie elementu struktur.
        /// </summary>
        [Obsolete("Zaniechano użycia tej właściwości")]
        [ObsoleteFrom("12.0.35.0")]
        public static readonly Guid OperationGuid_RemoveElement = new Guid("DEB6FD42-6CD6-4a97-AA36-E9D1DC340E71");

        #endregion

        #region Nazwy procedur



        /// <summary>
        /// Stored-procedure names that DALFRegistration_RegisterEntitiesEvent adds as extra
        /// commands on the Elements table.
        /// </summary>
        private static readonly string sp_InsertElementAndAttrs = "sp_InsertElementAndAttrs";


        private static readonly string sp_UpdateElementAndAttrs = "sp_UpdateElementAndAttrs";


        private static readonly string sp_SaveElementAndAttrs = "sp_SaveElementAndAttrs";

        #endregion

        /// <summary>
        /// Context key on which each opened session subscribes
        /// _RemoteNotificationAboutChangesToTheElement for value changes.
        /// </summary>
        private const string GE_CHANGED_ELEMENT_KEY = "GlobalEvent_FElements.ChangedElements_{8310F5E9-E47E-46FD-9C40-66BA231FFAEE}";
        /// <summary>
        /// Shared instance used here only to read the Elements table name and its id and title
        /// column names during registration.
        /// </summary>
        private static readonly DataSetStruct _DataSetStruct = new DataSetStruct();

        /// <summary>
        /// Runs once per AppDomain on first use of the class, which StaticConstruct can force. It
        /// only hooks session opening, so the per-session subscriptions are attached for sessions
        /// opened after it has run.
        /// </summary>
        static FElements()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Runs for each opened session. It hooks firm logon and logoff to Initialize and
        /// Deinitialize, entity registration to the command setup below, and remote element-change
        /// notifications on GE_CHANGED_ELEMENT_KEY.
        /// </summary>
        private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
            DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
            // The subscription result goes through EVRIVIKUtility.Verify rather than into a returned
            // result, because this event handler has no result to return.
            EVRIVIKUtility.Verify(FContext.SubscribeForValueChanges(_RemoteNotificationAboutChangesToTheElement, GE_CHANGED_ELEMENT_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        /// <summary>
        /// Registers the default entities from a fresh DataSetStruct, then adds the three element
        /// stored procedures and a TriggerIODConfiguration built from the element id and title
        /// columns. No step branches on an earlier Check, so a failed registration is recorded but
        /// does not skip the ones after it.
        /// </summary>
        private static IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            CResult toReturn = CResult.New("DALFRegistration_RegisterEntitiesEvent");
            toReturn.Check(DALFRegistration.RegisterEntitiesDefault(new DataSetStruct()));
            
            var ds = _DataSetStruct;

            toReturn.Check(DALFRegistration.AddCommand(ds.Elements.TableName, sp_InsertElementAndAttrs));
            toReturn.Check(DALFRegistration.AddCommand(ds.Elements.TableName, sp_UpdateElementAndAttrs));
            toReturn.Check(DALFRegistration.AddCommand(ds.Elements.TableName, sp_SaveElementAndAttrs));

            toReturn.Check(FDALPlugin.RegisterTriggerIODConfiguration(ds.Elements.TableName,
                new TriggerIODConfiguration(ds.Elements.ElementIdColumn.ColumnName, ds.Elements.TitleColumn.ColumnName, "DictionaryElement", "elementu")));

            return toReturn;
        }

        /// <summary>
        /// Wraps Initialize in a new CResult for the logon event. A repeated logon reaches
        /// Initialize's early returns instead of registering everything again.
        /// </summary>
        private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return new CResult(Initialize());
        }

        #region Inicjalizacja i sandbakilowanie

        /// <summary>
        /// Inicjalizuje katalog elementów itp.
        /// </summary>
        /// <returns>Rezultat operacji.</returns>
        public static IResult Initialize()
        {
            var toReturn = CResult.New(Resources.FELEMENTKIND_INITIALIZE);

            // The lock is taken on the session's BoolLock object itself, so Initialize and
            // Deinitialize calls within one session are serialized. Only its State changes, which
            // keeps the lock object the same.
            lock (m_Initialized)
            {
                // BoolLock is read as a bool here, so an already initialized session returns the
                // fresh result without registering again.
                if (m_Initialized)
                    return toReturn;

                // Monitor locks are re-entrant, so a registration callback on the same thread that
                // calls Initialize again passes the lock; this flag makes that nested call return
                // instead of registering twice.
                if (m_Initializing)
                    return toReturn;

                try
                {
                    m_Initializing = true;

                    bool isContextDefined;
                    // Defines the elements context only when it is missing and stores the returned
                    // tag for Deinitialize. When the context already exists, the stored tag is
                    // left unchanged.
                    toReturn.Check(FContext.IsContextDefined(CTX_KEY__ELEMENTS, out isContextDefined));
                    if (!isContextDefined)
                    {
                        var str_CTX_KEY__ELEMENTS_tag = string.Empty;
                        toReturn.Check(FContext.DefineContext(
                            CTX_KEY__ELEMENTS, out str_CTX_KEY__ELEMENTS_tag));
                        m_Str_CTX_KEY__ELEMENTS_tag = str_CTX_KEY__ELEMENTS_tag;
                    }
                    // Resets the added-or-deleted notification value to null in the elements
                    // context on every initialization.
                    toReturn.Check(FContext.SetValue(CTX_KEY__ELEMENT_CHANGED, null, CTX_KEY__ELEMENTS));

                    // Each registration result is recorded in toReturn and also passed to
                    // EVRIVIKUtility.Verify. Here CElement is registered under the name "Element"
                    // with callbacks for condition fields and similar objects.
                    EVRIVIKUtility.Verify(toReturn.Check(FCriteria.RegisterObject("Element", typeof(CElement),
                        GetCriterionConditionFields, GetSimilarObjects, GetSimilarObjectsId)));

                    // Registers the element type, its data table and the callbacks for related
                    // GUID pairs, a reader and single-element lookup for GUID agreement; the
                    // leading 3 is passed as it stands.
                    EVRIVIKUtility.Verify(toReturn.Check(FCriteria.RegisterObjectForGuidAgreement(3, "Element",
                        typeof(CElement), null, typeof(DataSetStruct.ElementsDataTable),
                        GetRelatedGuidsPairs, _GetElementsReader, _GetElement)));

                    // Registers element get, save and remove callbacks plus table, join and column
                    // providers, so conflict handling can load, write and delete elements.
                    EVRIVIKUtility.Verify(toReturn.Check(FConflicts.RegisterObject("Element", typeof(CElement),
                        _GetElement, _SaveElement, RemoveElement, GetTableAndJoinCriteria, GetConflictColumns)));

                    // Attaches user-facing resource messages to the two named foreign-key
                    // constraints, so database errors raised by those constraints can be reported
                    // with that text.
                    UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                        "FK_Elements_Accounts", Resources.FK_Elements_Accounts_UserInfo));

                    UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo(
                        "FK_rozrachunki_staccounts_rachunekid", Resources.FK_rozrachunki_staccounts_rachunekid_UserInfo));
                
                    // Reached only if nothing above threw. An exception skips this line and is put
                    // into the result by the catch, so the session stays uninitialized and a later
                    // Initialize tries again.
                    m_Initialized.State = true;
                }
                catch (Exception ex)
                {
                    toReturn.Add(ex);
                }
                finally
                {
                    // Cleared in finally so a thrown step cannot leave the flag set; a stuck flag
                    // would make every later Initialize and Deinitialize return early.
                    m_Initializing = false;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Firm logoff undoes the session's initialization.
        /// </summary>
        private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return Deinitialize();

        }

        /// <summary>
        /// Deinicjalizuje katalog elementów oddemowo usuwając tym sposobem wszelki pamięć
        /// jaką zajął katalog elementów.
        /// </summary>
        public static IResult Deinitialize()
        {
            var toReturn = EVRIVIKParamsValidator.Validate(Resources.FELEMENTKIND_DEINITIALIZE);

            lock (m_Initialized)
            {
                // A session that was never initialized has nothing to undo.
                if (!m_Initialized)
                    return toReturn;

                // Same re-entry guard as in Initialize, for a nested call on the thread that
                // already holds the lock.
                if (m_Initializing)
                    return toReturn;

                try
                {
                    m_Initializing = true;

                    // Removes the notification key before undefining its context, the reverse of
                    // the order in which Initialize set them up.
                    toReturn.Check(FContext.DeleteKey(CTX_KEY__ELEMENT_CHANGED, CTX_KEY__ELEMENTS));
                    toReturn.Check(FContext.UnDefineContext(CTX_KEY__ELEMENTS, m_Str_CTX_KEY__ELEMENTS_tag));

                    // Clears the cached important-attribute GUIDs under a lock on the session
                    // data. The criteria and conflict registrations and the constraint messages
                    // from Initialize are not undone here; only the context and this cache are.
                    lock (m_SessionData)
                    {
                        m_SessionData.ImportantAttributesGuids.Clear();
                    }

                    // Returning to false lets the next firm logon run Initialize in full again.
                    m_Initialized.State = false;
                }
                catch (Exception ex)
                {
                    toReturn.Add(ex);
                }
                finally
                {
                    m_Initializing = false;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Calling this from startup code forces the static constructor to run, so the
        /// SessionOpened subscription exists before the first session opens.
        /// </summary>
        public static void StaticConstruct()
        {
            // Pusta metoda wywołująca konstruktor statyczny.
        }

        #endregion

        /// <summary>
        /// Looks up this class's data in the current session under the type name "FElements",
        /// creating and storing a new SessionData the first time. Every state accessor in this
        /// class goes through here, so they all need a current session.
        /// </summary>
        private static SessionData m_SessionData
        {
            get
            {
                var tname = typeof(FElements).Name;
                var sessData = FCommonServer.CurrentSession.GetData<SessionData>(tname);
                if (sessData == null)
                {
                    sessData = new SessionData();
                    FCommonServer.CurrentSession[tname] = sessData;
                }
                return sessData;
            }
        }

        /// <summary>
        /// Serves both as the lock object for Initialize and Deinitialize and, through State, as
        /// the initialized flag.
        /// </summary>
        private static BoolLock m_Initialized
        {
            get { return m_SessionData.m_Initialized; }
            set { m_SessionData.m_Initialized = value; }
        }

        /// <summary>
        /// Set only while Initialize or Deinitialize runs inside their lock, and cleared in their
        /// finally blocks.
        /// </summary>
        private static bool m_Initializing
        {
            get { return m_SessionData.m_Initializing; }
            set { m_SessionData.m_Initializing = value; }
        }

        #region Zdarzenia dotyczące wstawiania usuwania oraz zmiany właściwości elementu

        /// <summary>
        /// Wraps the element in a new CElement and builds args with the given change type and
        /// testOnly flag, the two remaining flags passed as false. It then runs the full check with
        /// addException true, so a veto arrives as an exception in the result.
        /// </summary>
        public static IResult CanChangeElement(IElement element, DataChangeType typeOfChange, bool testOnly)
        {
            return CanChangeElement(new CancelElementChangingEventArgs(
                new CElement(element), typeOfChange, testOnly, false, false
            ), true);
        }

        /// <summary>
        /// Runs the handlers for the element's kind, then those under CIdentifier.Empty, then the
        /// same two groups for the older delegate type. With addException true, the first
        /// cancellation adds an exception and returns. With it false, later handlers still run and
        /// the caller must read args.Cancel.
        /// </summary>
        public static IResult CanChangeElement(CancelElementChangingEventArgs args, bool addException)
        {
            CResult toReturn = EVRIVIKParamsValidator.Validate(Resources.CanChangeElement,
                new CParamValidator("args", args));
            
            // The state lock from AcquireStateLockIf is held across every handler call and
            // released when the using block ends.
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                // Changes applied during replication are never vetoed; the result is returned
                // untouched.
                if (ReplicationScope.ReplicationInProgress)
                    return toReturn;

                // With no element there is nothing for handlers to inspect, so no handler runs and
                // the change is allowed.
                if (args.Element == null)
                    return toReturn;

                if (args.ChangeType == DataChangeType.Delete)
                {
                    // Deleting is refused before any handler runs when the session state is
                    // WithCommonData or CommonData.
                    if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData || 
                        FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
                    {
                        // addException chooses how the refusal is reported: as an exception in the
                        // result, or as a cancel on args with the same message.
                        if (addException)
                            toReturn.Add(new StructsActionCancelledException(Resources.DeletingElementFromCommonDataRelatedDatabaseIsProhibited, args.ChangeType));
                        else
                            args.CancelChange(Resources.DeletingElementFromCommonDataRelatedDatabaseIsProhibited);
                        return toReturn;
                    }
                }


                // Works on a copy of the kind's list, so a handler that registers or unregisters
                // during the loop does not change the list being enumerated.
                List<EventHandler<CancelElementChangingEventArgs>> elHandlers = null;
                if (!m_SessionData.m_ElementChangingHandlers.TryGetValue(args.ElementKindId, out elHandlers))
                    elHandlers = new List<EventHandler<CancelElementChangingEventArgs>>();
                else
                    elHandlers = new List<EventHandler<CancelElementChangingEventArgs>>(elHandlers);

                // Pobierz dodatkowo zarejestrowane metody dla wszystkich rodzajów elementów
                List<EventHandler<CancelElementChangingEventArgs>> allElHandlers = null;
                // Handlers under CIdentifier.Empty apply to every kind and are appended after the
                // kind's own handlers, skipping duplicates. Example: kind handlers [A, B] and
                // global [B, C] run as A, B, C, so B runs once.
                if (m_SessionData.m_ElementChangingHandlers.TryGetValue(CIdentifier.Empty, out allElHandlers))
                {
                    foreach (var h in allElHandlers)
                    {
                        if (!elHandlers.Contains(h))
                            elHandlers.Add(h);
                    }
                }

                foreach (var h in elHandlers)
                {
                    // HandlersInvoker calls the handler with a null sender. If the invocation
                    // fails, the failure goes into the result and no further handler runs, whether
                    // or not anything was cancelled.
                    if (!toReturn.Check(HandlersInvoker.Invoke(h, new object[] { null, args })))
                        return toReturn;

                    // The exception records the element id, operation id, change type and the
                    // cancelling handler. When the handler gave no reason, the generic cancelled
                    // message is used.
                    if (args.Cancel && addException)
                    {
                        StructsActionCancelledException ex = null;
                        if (!string.IsNullOrEmpty(args.CancelReason))
                            ex = new StructsActionCancelledException(
                                args.CancelReason, args.Element != null ? args.Element.Id : null, args.OperationId, args.ChangeType, h);
                        else
                            ex = new StructsActionCancelledException(Resources.EX_ACTION_CANCELLED,
                                args.Element != null ? args.Element.Id : null, args.OperationId, args.ChangeType, h);
                        toReturn.Add(ex);
                        return toReturn;
                    }
                }
                

            // Handlers registered through RegisterForChanges run only after all event-args
            // handlers, and only when none of those ended the check.
            List<ElementChangeEventHandler> ovHandlers = null;
            if (!m_Old_ElementChangingHandlers.TryGetValue(args.ElementKindId, out ovHandlers))
                ovHandlers = new List<ElementChangeEventHandler>();
            else
                ovHandlers = new List<ElementChangeEventHandler>(ovHandlers);

            // Pobierz dodatkowo zarejestrowane metody dla wszystkich rodzajów elementów
            List<ElementChangeEventHandler> ovHandlersAll = null;
            // Unlike the first merge, a missing global entry becomes an empty list, so the loop
            // below adds nothing.
            if (!m_Old_ElementChangingHandlers.TryGetValue(CIdentifier.Empty, out ovHandlersAll))
                ovHandlersAll = new List<ElementChangeEventHandler>();
            foreach (var h in ovHandlersAll)
            {
                if (!ovHandlers.Contains(h))
                    ovHandlers.Add(h);
            }

            // Each old-style handler answers through an out reason and a ref cancel flag; a true
            // cancel is copied onto args together with its reason.
            foreach (var handler in ovHandlers)
            {
                try
                {
                    bool cancel = false;
                    var reason = string.Empty;
                    handler(args.Element, args.ChangeType, out reason, ref cancel);
                    if (cancel)
                        args.CancelEvent(reason);
                }
                catch (Exception eX)
                {
                    // An exception from one old-style handler is recorded but does not stop the
                    // loop, unlike a failed invocation in the first loop; args.Cancel is still
                    // checked afterwards.
                    toReturn.Add(eX);
                }

                // This exception carries no operation id, unlike the one built in the first loop.
                if (args.Cancel && addException)
                {
                    StructsActionCancelledException ex = null;
                    if (!string.IsNullOrEmpty(args.CancelReason))
                        ex = new StructsActionCancelledException(args.CancelReason, args.Element != null ? args.Element.Id : null, args.ChangeType, handler);
                    else
                        ex = new StructsActionCancelledException(args.Element != null ? args.Element.Id : null, args.ChangeType, handler);
                    toReturn.Add(ex);
                    return toReturn;
                }
            }
            }

            return toReturn;
        }

        /// <summary>
        /// Sprawdza poprzez odpytanie zarejestrowanych zdarzeń czy można dodać/zmienić/usunąć element.
        /// Jeżeli żaden z zarejestrowanych wariantów nie anuluje zmiany, to
        /// można dodać/zmienić/usunąć element i metoda powraca. Jeżeli przynajmniej jeden z
        /// zarejestrowanych wariantów anuluje zmianę, to
        /// generowany będzie wyjątek StructsActionCancelledException (Nie zezwolono).
        /// </summary>
        /// <param name="element">Element, którego współrzędne zostaną zmienione/usunięte/dodane.</param>
        /// <param name="ekId">Nieużywany.</param>
        /// <param name="typeOfChange">Rodzaj zmiany.</param>
        /// <exception cref="StructsActionCancelledException">Zmiana została anulowana.</exception>
        [Obsolete("Używać metody IResult CanChangeElement(IElement element, IIdentifier ekId, DataChangeType typeOfChange)")]
        [ObsoleteFrom("10.2.5.0")]
        public static void CanChangeElement(IElement element, IIdentifier ekId, DataChangeType typeOfChange)
        {

            // Runs the result-based check with testOnly false and ekId ignored, then rethrows the
            // first cancellation exception, or failing that the first other error, so callers of
            // the void signature still get an exception.
            var result = CanChangeElement(element, typeOfChange, false);
            if (!result.Success)
            {
                var sex = result.GetErrors<StructsActionCancelledException>(true);
                if (sex != null && sex.Length > 0)
                    throw sex[0];

                var errs = result.GetErrors<Exception>(true);
                if (errs != null && errs.Length > 0)
                    throw errs[0];
            }

            return;
        }

        /// <summary>
        /// Refuses deletion of inherited attributes before asking any handler. It then runs each
        /// attribute handler in turn. A cancel only breaks the loop; turning it into an exception
        /// is left to the caller.
        /// </summary>
        public static IResult CanChangeExAttributes(CancelExAttributesChangingEventArgs args)
        {
            CResult toReturn = new CResult("CanChangeExAttributes");
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                if (ReplicationScope.ReplicationInProgress)
                    return toReturn;

                if (args.ChangeType == DataChangeType.Delete)
                {
                    // A single inherited attribute is enough to cancel deletion of the whole set.
                    foreach (IExAttribute attr in args.Attributes)
                    {
                        if (attr.InheritedFlag)
                        {
                            args.CancelChange(Resources.CantDeleteInheritedAttributes);
                            return toReturn;
                        }
                    }
                }
                foreach (EventHandler<CancelExAttributesChangingEventArgs> handler in m_AttributeChangingHandlers)
                {
                    try
                    {
                        // Set before the call, so after a cancel or an exception args.Handler
                        // names the handler that was running.
                        args.Handler = handler;
                        handler(null, args);
                    }
                    catch (Exception eX)
                    {
                        // A throwing handler is reported as an error and ends the checks, whereas
                        // a cancel only leaves args.Cancel set.
                        toReturn.Add(eX);
                        return toReturn;
                    }

                    if (args.Cancel)
                        break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Builds args from the attribute array, kind and change type, runs the check above, and
        /// turns a cancel into StructsActionCancelledException with an empty element id and the
        /// handler held in args.Handler. Warnings the handlers left in args are appended to the
        /// result.
        /// </summary>
        public static IResult CanChangeExAttributes(IExAttribute[] attributes, IIdentifier elementKindId, DataChangeType typeOfChange, bool testOnly)
        {
            CResult toReturn = new CResult(Resources.CanChangeElement);

            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                if (ReplicationScope.ReplicationInProgress)
                    return toReturn;

                CancelExAttributesChangingEventArgs args = new CancelExAttributesChangingEventArgs(
                    attributes, elementKindId, typeOfChange, testOnly
                );
                if (!toReturn.Check(CanChangeExAttributes(args)))
                    return toReturn;

                // The inherited-attribute refusal also arrives here as a cancel, so it too becomes
                // an exception in the result.
                if (args.Cancel)
                {
                    StructsActionCancelledException ex = null;
                    if (!string.IsNullOrEmpty(args.CancelReason))
                        ex = new StructsActionCancelledException(args.CancelReason, CIdentifier.Empty, args.ChangeType, args.Handler);
                    else
                        ex = new StructsActionCancelledException(CIdentifier.Empty, args.ChangeType, args.Handler);
                    toReturn.Add(ex);
                    return toReturn;
                }

                if (args.Warnings != null)
                    toReturn.Append(args.Warnings);
            }

            return toReturn;
        }

        /// <summary>
        /// Sprawdza poprzez odpytanie zarejestrowanych zdarzeń czy można dodać/zmienić/usunąć element.
        /// Jeżeli żaden z zarejestrowanych wariantów nie anuluje zmiany, to
        /// można dodać/zmienić/usunąć element. Jeżeli przynajmniej jeden z
        /// zarejestrowanych wariantów anuluje zmianę, to do rezultatu
        /// dodawany będzie wyjątek StructsActionCancelledException (Nie zezwolono).
        /// </summary>
        /// <param name="elementId">Element, którego współrzędne zostaną zmienione/usunięte/dodane.</param>
        /// <param name="typeOfChange">Rodzaj zmiany.</param>
        /// <returns>Rezultat operacji.</returns>
        public static IResult CanChangeElement(IIdentifier elementId, DataChangeType typeOfChange)
        {
            // For Modify and Delete the stored element is loaded first so handlers can see its
            // current data. For Add nothing is stored yet and e stays null.
            CResult toReturn = new CResult(Resources.CanChangeElement);

            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
                if (ReplicationScope.ReplicationInProgress)
                    return toReturn;

                IElement e = null;

                if (typeOfChange != DataChangeType.Add)
                {
                    // A failed load adds an ElementException naming the id on top of the failure,
                    // and the check still continues.
                    toReturn.Check(_GetElement(elementId, out e));
                    if (!toReturn.Success)
                        toReturn.Add(new ElementException(elementId, Resources.GettingElementById));

                    // A missing element ends the check with the not-found warning in the result,
                    // without asking any handler.
                    if (toReturn.HasWarnings(true, typeof(ElementNotFoundWarning)))
                        return toReturn;
                }

                // The wrapped overload runs with addException true, so a veto reaches this result
                // as a StructsActionCancelledException.
                toReturn.Add(CanChangeElement(e, typeOfChange, false));
            }

            return toReturn;
        }

        /// <summary>
        /// Sprawdza poprzez odpytanie zarejestrowanych zdarzeń czy można dodać/zmienić/usunąć element.
        /// Jeżeli żaden z zarejestrowanych wariantów nie anuluje zmiany, to
        /// można dodać/zmienić/usunąć element i metoda powraca. Jeżeli przynajmniej jeden z
        /// zarejestrowanych wariantów anuluje zmianę, to
        /// generowany będzie wyjątek StructsActionCancelledException (Nie zezwolono).
        /// </summary>
        /// <param name="elementId">Element, którego współrzędne zostaną zmienione/usunięte/dodane.</param>
        /// <param name="ekId">Nieużywany.</param>
        /// <param name="typeOfChange">Rodzaj zmiany.</param>
        /// <exception cref="StructsActionCancelledException">Zmiana została anulowana.</exception>
        [Obsolete("Używaj metody IResult CanChangeElement(IIdentifier elementId, IIdentifier ekId, DataChangeType typeOfChange)")]
        [ObsoleteFrom("10.2.5.0")]
        public static void CanChangeElement(IIdentifier elementId, IIdentifier ekId, DataChangeType typeOfChange)
        {
            // Same rethrow pattern as the element overload: the first cancellation exception if
            // present, otherwise the first other error; ekId is ignored.
            var result = CanChangeElement(elementId, typeOfChange);
            if (!result.Success)
            {
                var sex = result.GetErrors<StructsActionCancelledException>(true);
                if (sex != null && sex.Length > 0)
                    throw sex[0];

                var errs = result.GetErrors<Exception>(true);
                if (errs != null && errs.Length > 0)
                    throw errs[0];
            }

            return;
        }


        /// <summary>
        /// Per-session map from element kind to handlers of the older delegate type, with
        /// CIdentifier.Empty holding handlers for every kind. The dictionary itself is the lock
        /// object when handlers are added or removed.
        /// </summary>
        private static Dictionary<IIdentifier, List<ElementChangeEventHandler>> m_Old_ElementChangingHandlers
        {
            get { return m_SessionData.m_Old_ElementChangingHandlers; }
        }

        /// <summary>
        /// Rejestruje metodę do oddania pod władanie zdarzeń zmiany elementu.
        /// </summary>
        /// <param name="elementKindId">Rodzaj elementu, których ma dotyczyć rejestrowane zdarzenie, lub CIdentifier.Empty.</param>
        /// <param name="handler">Metoda, która ma być zarejestrowana.</param>
        /// <returns>Rezultat operacji.</returns>
        [Obsolete("Używać RegisterForElementChanging(IIdentifier elementKindId, EventHandler<CancelElementChangingEventArgs> handler)")]
        [ObsoleteFrom("10.2.6.0")]
        public static IResult RegisterForChanges(IIdentifier elementKindId, ElementChangeEventHandler handler)
        {
            // Adds the handler to the kind's list, creating the list on first use. Registering the
            // same handler twice for one kind leaves a single entry and returns the result with
            // ElementHandlerAlreadyRegisteredException instead of throwing to the caller.
            CResult toReturn = EVRIVIKParamsValidator.Validate(Resources.ElementRegisterForChanges,
                new CParamValidator("elementKindId", elementKindId),
                new CParamValidator("handler", handler));
            
            // A failed parameter validation returns before the dictionary is touched.
            if (!toReturn)
                return toReturn;

            try
            {
                lock (m_Old_ElementChangingHandlers)
                {
                    List<ElementChangeEventHandler> l;
                    if (!m_Old_ElementChangingHandlers.TryGetValue(elementKindId, out l))
                    {
                        l = new List<ElementChangeEventHandler>();
                        m_Old_ElementChangingHandlers.Add(elementKindId, l);
                    }
                    if (l.Contains(handler))
                        throw new ElementHandlerAlreadyRegisteredException();
                    l.Add(handler);
                }
            }
            catch (Exception eX)
            {
                toReturn.Add(eX);
            }

            return toReturn;
        }

        /// <summary>
        /// Wyrejestrowuje metodę obsługującą zdarzenie zmiany elementu.
        /// </summary>
        /// <param name="elementKindId">Rodzaj elementu, którgo dotyczy rejestracja.</param>
        /// <param name="handler">Funkcja obsługująca zdarzenie.</param>
        /// <returns>Rezultat operacji.</returns>
        [Obsolete("Używać UnregisterFromElementChanging(IIdentifier elementKindId, EventHandler<CancelElementChangingEventArgs> handler)")]
        [ObsoleteFrom("10.2.8.0")]
        public static IResult UnregisterForChanges(IIdentifier elementKindId, ElementChangeEventHandler handler)
        {
            // Removing the last handler of a kind also removes that kind's entry, so the map keeps
            // no empty lists. An unknown kind or handler is reported in the result as
            // ElementHandlerNotRegisteredWarning.
            CResult toReturn = EVRIVIKParamsValidator.Validate(Resources.ElementUnregisterForChanges,
                new CParamValidator("elementKindId", elementKindId),
                new CParamValidator("handler", handler));

            if (!toReturn)
                return toReturn;

            try
            {
                lock (m_Old_ElementChangingHandlers)
                {
                    List<ElementChangeEventHandler> l;
                    if (m_Old_ElementChangingHandlers.TryGetValue(elementKindId, out l))
                    {
                        if (l.Remove(handler))
                        {
                            if (l.Count <= 0)
                                m_Old_ElementChangingHandlers.Remove(elementKindId);
                        }
                        else
                            throw new ElementHandlerNotRegisteredWarning();
                    }
                    else
                        throw new ElementHandlerNotRegisteredWarning();
                }
            }
            catch (Exception eX)
            {
                toReturn.Add(eX);
            }

            return toReturn;

        }

        /// <summary>
        /// Zdarzenie informujące o zmianie informacji dotyczących elementu.
        /// Zdarzenie jest zarejestrowane dla wszystkich elementów.
        /// </summary>
        public static event EventHandler<CancelElementChangingEventArgs> ElementChanging
        {
            // Subscribing registers under CIdentifier.Empty, so the handler runs for every element
            // kind. Null values are ignored, and a failed registration such as a duplicate goes to
            // EVRIVIKUtility.Verify, since an accessor cannot return a result.
            add
            {
                if (value != null)
                {
                    EVRIVIKUtility.Verify(RegisterForElementChanging(CIdentifier.Empty, value));
                }
            }
            remove
            {
                if (value != null)
                {
                    EVRIVIKUtility.Verify(UnregisterFromElementChanging(CIdentifier.Empty, value));
                }
            }
        }

        /// <summary>
        /// Rejestruje metodę do oddania pod władanie zdarzeń zmiany elementu.
        /// </summary>
        /// <param name="elementKindId">Rodzaj elementu, których ma dotyczyć rejestrowane zdarzenie, lub CIdentifier.Empty.</param>
        /// <param name="handler">Metoda, która ma być zarejestrowana.</param>
        /// <returns>Rezultat operacji.</returns>
        public static IResult RegisterForElementChanging(IIdentifier elementKindId, EventHandler<CancelElementChangingEventArgs> handler)
        {
            // Same rules as RegisterForChanges, applied to the event-args handler map that
            // CanChangeElement reads first. Example: registering H for kind K twice keeps H once
            // and the second call returns ElementHandlerAlreadyRegisteredException in its result.
            CResult toReturn = EVRIVIKParamsValidator.Validate("ElementRegisterForChanging",
                new CParamValidator("elementKindId", elementKindId),
                new CParamValidator("handler", handler));
            if (!toReturn)
                return toReturn;

            try
            {
                lock (m_SessionData.m_ElementChangingHandlers)
                {
                    List<EventHandler<CancelElementChangingEventArgs>> l;
                    if (m_SessionData.m_ElementChangingHandlers.TryGetValue(elementKindId, out l))
                    {
                        if (l.Contains(handler))
                            throw new ElementHandlerAlreadyRegisteredException();
                        l.Add(handler);
                    }
                    else
                    {
                        l = new List<EventHandler<CancelElementChangingEventArgs>>();
                        l.Add(handler);
                        m_SessionData.m_ElementChangingHandlers.Add(elementKindId, l);
                    }
                }
            }
            catch (Exception eX)
            {
                toReturn.Add(eX);
            }

            return toReturn;
        }

        /// <summary>
        /// Wyrejestrowuje zdarzenie subskrybowane wcześniej poprzez
        /// <see cref="RegisterForElementChanging"/>.
        /// </summary>
        /// <param name="elementKindId">Rodzaj elementu, którgo dotyczy rejestracja.</param>
        /// <param name="handler">Funkcja obsługująca zdarzenie.</param>
        /// <returns>Rezultat operacji.</returns>
        public static IResult UnregisterFromElementChanging(IIdentifier elementKindId, EventHandler<CancelElementChangingEventArgs> handler)
        {
            // Checks Contains before removing. After the only handler of kind K is removed, K's
            // entry is dropped, so a further unregister for K yields the not-registered warning.
            CResult toReturn = EVRIVIKParamsValidator.Validate("ElementUnRegisterForChanging",
                new CParamValidator("elementKindId", elementKindId),
                new CParamValidator("handler", handler));

            if (!toReturn)
                return toReturn;

            try
            {
                lock (m_SessionData.m_ElementChangingHandlers)
                {
                    List<EventHandler<CancelElementChangingEventArgs>> l;
                    if (m_SessionData.m_ElementChangingHandlers.TryGetValue(elementKindId, out l))
                    {
                        if (l.Contains(handler))
                        {
                            l.Remove(handler);
                            if (l.Count <= 0)
                                m_SessionData.m_ElementChangingHandlers.Remove(elementKindId);
                        }
                        else
                            throw new ElementHandlerNotRegisteredWarning();
                    }
                    else
                        throw new ElementHandlerNotRegisteredWarning();
                }
            }
            catch (Exception eX)
            {
                toReturn.Add(eX);
            }

            return toReturn;

        }

        /// <summary>
        /// Zdarzenie rejestrowane niejawnie w trakcie operacji dodania lub usunięcia
        /// elementu. Zgłaszana jest informacja o komunikacie.
        /// </summary>
        public static event ResultEventHandler<ElementChangedEventArgs> ElementChanged
        {
            // Registers under Guid.Empty, so this registration is keyed by a Guid rather than an
            // element kind identifier. Null values are ignored and failures go to
            // EVRIVIKUtility.Verify.
            add
            {
                if (value != null)
                {
                    EVRIVIKUtility.Verify(RegisterForElementChanged(Guid.Empty, value));
                }
            }
            remove
            {
                if (value != null)
                {
                    EVRIVIKUtility.Verify(UnRegisterForElementChanged(Guid.Empty, value));
                }
            }
        }

        /// <summary>
        /// Packs the element and change type into ElementChangedEventArgs and forwards to the
        /// overload that takes those args.
        /// </summary>
        private static IResult InvokeElementChanged(IElement iE, DataChangeType changeType)
        {
            return InvokeElementChanged(new ElementChangedEventArgs(iE, changeType));
        }



        #endregion
    }
}
