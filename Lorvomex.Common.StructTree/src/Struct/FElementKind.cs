/*
 * Manages element kinds for the current session: it reads, adds, modifies and removes element-kind
 * rows through the DAL, keeps per-session identifier maps and an object cache, and broadcasts
 * changes. All state sits in a CSessionData stored on the current session. Initialize fills that
 * state when a firm logs on, and Deinitialize clears it when the firm logs off. Public entry
 * points check their parameters, call Initialize, take the application state lock and then call
 * private underscore methods that issue the DAL commands. A save becomes an add or a modify
 * depending on whether the id already exists; both run cancellable Changing handlers, a
 * transaction and context-key pinning, then queue ElementKindChanged, which the two identifier
 * maps also handle. Pinned context keys turn rows added or deleted in a context into elements and
 * TDPP link rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using System.Transactions;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.StructTree;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Represents set of 'Struct' tree extencions -- element kind.
	/// </summary>
	public static partial class FElementKind
	{
		/// <summary>
		/// Guid looked up in Initialize through GetElementKindByGuid; when a kind with it is found,
		/// its identifier becomes MainDictElementKindId for the session.
		/// </summary>
		public static readonly Guid MAIN_DICT_GUID = new Guid("{93780A28-EF98-46F6-83CC-566189C6155A}");

		#region Session internal stuff
		/// <summary>
		/// Per-session state bag. SessionData creates one instance per session and stores it under
		/// the class name, so two sessions never share these caches, handler lists or pin maps.
		/// </summary>
		class CSessionData
		{
			/// <summary>
			/// Guid-to-identifier map. Initialize creates it and Deinitialize disposes it and sets
			/// it to null, so it is null outside an initialized session. InstanceFromRow,
			/// _GetElementKind, ReadElementKind and the map's own change handler add entries to it.
			/// It was built with _GetElementKindIdByGuid as its value loader.
			/// </summary>
			public ElementKindIdsByGuidCache ElementKindIdsByGuid;
			/// <summary>
			/// Int-to-identifier counterpart of the guid map, with the same lifetime and the same
			/// writers. Its value loader is _GetElementKindIdByInt, and GetElementKindGuidById
			/// reads it before it goes to the database.
			/// </summary>
			public ElementKindIdsByIntCache ElementKindIdsByInt;

			/// <summary>
			/// Maps each subscribed context key to the kind id pinned on it, so
			/// ElementInElementKindChanged can tell which kind a context change belongs to. The
			/// dictionary is also the lock object for pinning and unpinning, so it must exist
			/// before RePinElementKindsChangesNotifications runs. Initialize creates it right
			/// before that call.
			/// </summary>
			public Dictionary<IContextKey, IIdentifier> ContextChangeToElemKind;
            /// <summary>
            /// Set by Initialize only when the MAIN_DICT_GUID kind is found. Deinitialize resets it
            /// to CIdentifier.Empty.
            /// </summary>
            public IIdentifier MainDictElementKindId;

            /// <summary>
            /// Initialized is both a flag and the lock object for Initialize and Deinitialize.
            /// Initializing stops re-entry: a monitor lock is reentrant, so a nested Initialize
            /// call on the same thread gets past the lock, finds Initializing set and returns an
            /// empty result instead of recursing.
            /// </summary>
            public BoolLock Initialized = new BoolLock(false);
            public BoolLock Initializing = new BoolLock(false);

            /// <summary>
            /// Targets of ElementKindChanged. The add accessor skips a handler that is already
            /// listed, and OnElementKindChanged queues each one asynchronously.
            /// </summary>
            public List<ResultEventHandler<ElementKindEventArgs>> ChangedHandlers = 
                         new List<ResultEventHandler<ElementKindEventArgs>>();
            /// <summary>
            /// Targets of ElementKindChanging. Registering the same handler twice throws, and
            /// CanChangeElementKind calls the handlers synchronously in list order.
            /// </summary>
            public List<EventHandler<CancelElementKindChangingEventArgs>> ChangingHandlers = 
                         new List<EventHandler<CancelElementKindChangingEventArgs>>();

            /// <summary>
            /// Object cache checked by GetElementKind before it goes to the database. Only
            /// Initialize adds kinds to it, and only kinds whose ElementType is 0. A modify
            /// refreshes a cached kind, and a remove takes the kind out.
            /// </summary>
            public IIdentifiableCache<IElementKind> Cache = new IIdentifiableCache<IElementKind>();
		};

		/// <summary>
		/// Looks the state up in FCommonServer.CurrentSession on every access, so each call follows
		/// whatever session is current on the calling thread. The first access in a session creates
		/// the state and stores it under the class name.
		/// </summary>
		static CSessionData SessionData
		{
			get
			{
				// The key is the plain class name, so every access within one session reaches the
				// same instance.
				string name = typeof(FElementKind).Name;
				CSessionData sess = FCommonServer.CurrentSession.GetData<CSessionData>(name);
				if (sess == null)
				{
					sess = new CSessionData();
					FCommonServer.CurrentSession[name] = sess;
				}
				return sess;
			}
		}
		#endregion

		/// <summary>
		/// Subscribes once per AppDomain to session opening. The empty StaticConstruct method
		/// exists so that callers can force this constructor to run before any session opens.
		/// </summary>
		static FElementKind()
		{
			FCommonServer.SessionOpened += this_SessionOpened;
		}

		/// <summary>
		/// Each opened session hooks the firm log-on and log-off events, which lead to Initialize
		/// and Deinitialize.
		/// </summary>
		static void this_SessionOpened(object sender, SessionArgs e)
		{
            FApplication.FirmLoggedOn += this_FirmLoggedOn;
            FApplication.FirmLoggedOff += this_FirmLoggedOff;
		}

        /// <summary>
        /// Runs Initialize as soon as a firm logs on, so the caches are warm before the first
        /// lookup.
        /// </summary>
        static IResult this_FirmLoggedOn(object sender, EventArgs args)
		{
			return Initialize();
		}

		/// <summary>
		/// Loads kinds whose ElementType is 0 into the object cache and both id maps, initializes
		/// FElements, resolves the main dictionary kind, and registers with criteria and guid
		/// agreement. It then pins context notifications for BO kinds. A failure leaves Initialized
		/// false, so the next public call tries again.
		/// </summary>
		public static IResult Initialize()
		{
			CResult res = CResult.New(Resources.FELEMENTKIND_INITIALIZE);
			// Taking the lock on the Initialized flag serializes this method with Deinitialize,
			// which takes the same lock.
			lock (SessionData.Initialized)
			{
				// Already initialized: an empty result is returned at once. This is the usual path
				// for the many public methods that call Initialize first.
				if (SessionData.Initialized)
					return res;
				// Reached only by a nested call on the same thread, such as from
				// GetElementKindByGuid or Filter.ByElementKindType below. It returns success
				// without waiting.
				if (SessionData.Initializing)
					return res;
				try
				{
                    // Set before any lookup so that the nested Initialize calls made by the steps
                    // below end early.
                    SessionData.Initializing.State = true;
					// Fresh maps replace any left over. Their constructors subscribe to
					// ElementKindChanged when a session is open.
					SessionData.ElementKindIdsByGuid = new ElementKindIdsByGuidCache();
					SessionData.ElementKindIdsByInt = new ElementKindIdsByIntCache();
                    // The table instance only supplies the ElementType column for the condition
                    // below.
                    DataSetStruct.ElementKindsDataTable tTable = new DataSetStruct.ElementKindsDataTable();
                    DREnumerable<CElementKind> eks;
                    // Reads at most 200 kinds whose ElementType equals 0. That limit reaches
                    // _GetElementKindsReader as RowsToRetrieve, and these are the only kinds that
                    // go into the object cache.
                    res.Check(_GetElementKinds(out eks, 200, null, null,
                              new CCondition[] { new CCondition { Column = tTable.ElementTypeColumn, Comparision = SSOperationType.Equal, Value = 0 } },
                              null));
				    // eks is null when the read failed. The loop then adds nothing, and res.Check
				    // has already recorded the failure.
				    if (eks != null)
				    {
				        foreach (CElementKind ek in eks)
				        {
                            // The cache holds a new CElementKind built from ek rather than ek
                            // itself. Both id maps get the kind's identifier under its guid and
                            // its int id.
                            SessionData.Cache.AddOrUpdate(new CElementKind(ek));
				            SessionData.ElementKindIdsByGuid.Add(ek.Id.GuidId, ek.Id);
                            SessionData.ElementKindIdsByInt.Add(ek.Id.IntId, ek.Id);
				        }
				    }
				    // Element initialization runs after kinds are cached, so it can resolve kinds
				    // through the maps.
				    res.Check(FElements.Initialize());
                    IElementKind ext_mai_dict;
                    // The lookup goes through the object cache first, then the database. Its
                    // nested Initialize call returns early because Initializing is set.
                    res.Check(GetElementKindByGuid(MAIN_DICT_GUID, out ext_mai_dict));
                    if (ext_mai_dict != null) //na wszelki wypadek
                        SessionData.MainDictElementKindId = ext_mai_dict.Id;
					// Stops before criteria registration and before Initialized is set. The
					// finally block still clears Initializing, so a later call can retry.
					if (!res.Success)
						return res;
				    // Registers the kind type with the criteria module under a display name,
				    // together with three callbacks: one lists the filter fields, one returns
				    // matching objects and one returns their identifiers.
				    res.Check(FCriteria.RegisterObject(
				                "Rodzaj elementu", 
				                typeof(CElementKind),
                                GetCriterionConditionFields,
                                GetSimilarObjects,
                                GetSimilarObjectsId));
                    // Registers the type for guid agreement with a reader callback,
                    // _GetElementKindsReader, and a single-object callback, _GetElementKind, over
                    // the ElementKinds table.
                    res.Check(FCriteria.RegisterObjectForGuidAgreement(
                                2,
                                "Rodzaj elementu",
                                typeof(CElementKind),
                                null,
                                typeof(DataSetStruct.ElementKindsDataTable),
                                null,
                                _GetElementKindsReader,
                                _GetElementKind));
                    // Created here, just before RePinElementKindsChangesNotifications, which locks
                    // on it and fills it.
                    SessionData.ContextChangeToElemKind = new Dictionary<IContextKey, IIdentifier>();
                    RePinElementKindsChangesNotifications();
                    // Set only after every step above has run without throwing. An exception
                    // leaves it false.
                    SessionData.Initialized.State = true;
				}
				catch (Exception exc)
				{
					// The exception is collected into the result, not rethrown, so callers see a
					// failed IResult.
					res.Add(exc);
				}
				finally
				{
                    // Runs on every path, including the early return after a failed main lookup,
                    // so the re-entry guard never stays set.
                    SessionData.Initializing.State = false;
				}
			}
			return res;
		}

		/// <summary>
		/// Tears down session state when the firm logs off.
		/// </summary>
		static IResult this_FirmLoggedOff(object sender, EventArgs args)
		{
			return Deinitialize();
		}

		/// <summary>
		/// Unpins every context key, disposes both id maps, which also unsubscribes them from
		/// ElementKindChanged, empties the object cache and marks the session uninitialized.
		/// </summary>
		public static IResult Deinitialize()
		{
			// Validate with no parameter validators only starts the result under the operation
			// name.
			CResult res = EVRIVIKParamsValidator.Validate(Resources.FELEMENTKIND_DEINITIALIZE);
			lock (SessionData.Initialized)
			{
				// Nothing to undo when the session was never initialized, and a nested call made
				// during initialization must not tear the state down.
				if (!SessionData.Initialized)
					return res;
				if (SessionData.Initializing)
					return res;
				#region
				try
				{
                    SessionData.Initializing.State = true;
					// Every pinned key is unsubscribed from FContext before the map is cleared.
					foreach (IContextKey key in new List<IContextKey>(SessionData.ContextChangeToElemKind.Keys))
						UnPinFromElementKindChangeContext(key);
					// After unpinning, the map is cleared and set to null. A later Initialize
					// builds a new one.
					SessionData.ContextChangeToElemKind.Clear();
					SessionData.ContextChangeToElemKind = null;
					// The maps are disposed before they are set to null, so their
					// ElementKindChanged subscriptions are removed while the session is still
					// known.
					SessionData.ElementKindIdsByGuid.Dispose();
					SessionData.ElementKindIdsByGuid = null;
					SessionData.ElementKindIdsByInt.Dispose();
					SessionData.ElementKindIdsByInt = null;
					SessionData.Cache.Clear();
                    // Initialized is cleared inside the try, so if an earlier step throws, the
                    // flag stays set and a second Deinitialize runs the teardown again.
                    SessionData.Initialized.State = false;
					// Reset to Empty rather than null; Initialize sets it again only when the main
					// kind is found.
					SessionData.MainDictElementKindId = CIdentifier.Empty;
				}
				catch (Exception exc)
				{
					res.Add(exc);
				}
				finally
				{
                    SessionData.Initializing.State = false;
				}
				#endregion
			}
			return res;
		}

		/// <summary>
		/// Odwołanie do klasy w celu wymuszenia statycznej konstrukcji
		/// </summary>
		public static void StaticConstruct(){}

		/// <summary>
		/// Exposes the session's guid map to ReadElementKind and other code. Setting it replaces
		/// the session's map as given; the previous map is not disposed here.
		/// </summary>
		internal static ElementKindIdsByGuidCache ElementKindIdsByGuid
		{
			get { return SessionData.ElementKindIdsByGuid; }
			set { SessionData.ElementKindIdsByGuid = value; }
		}

		/// <summary>
		/// Same access to the session's int map.
		/// </summary>
		internal static ElementKindIdsByIntCache ElementKindIdsByInt
		{
			get { return SessionData.ElementKindIdsByInt; }
			set { SessionData.ElementKindIdsByInt = value; }
		}

		/// <summary>
		/// Read-only view of the id resolved in Initialize. It is CIdentifier.Empty after
		/// Deinitialize.
		/// </summary>
		internal static IIdentifier MainDictElementKindId
		{
            get { return SessionData.MainDictElementKindId; }
		}

		/// <summary>
		/// Completes a partial identifier from the id maps. Local identifiers go through the int
		/// map, and Global or Local-and-Global ones through the guid map. Any other kind comes back
		/// as passed. For example, an identifier with Kind Local and IntId 7 returns whatever
		/// ElementKindIdsByInt.Get(7) gives.
		/// </summary>
		public static IResult GetElementKindId(IIdentifier ek, out IIdentifier filledEk)
		{
			filledEk = null;
			// The validator rejects a null identifier and one equal to CIdentifier.Empty.
			CResult res = EVRIVIKParamsValidator.Validate("GetElementKindId from cache", 
			        new CParamValidator("ek", ek, null, CIdentifier.Empty));
			if (!res.Success)
				return res;
			res.Add(FElementKind.Initialize());
			if (!res.Success)
				return res;
			try
			{
				// Preset so that an identifier kind not listed in the switch comes back unchanged.
				filledEk = ek;
			    switch (ek.Kind)
                {
                    case IdentifierKind.Local:
                        // The map may return null, as GetElementKindGuidById allows for, so
                        // filledEk can end up null on a success result.
                        filledEk = ElementKindIdsByInt.Get(ek.IntId);
                        break;
                    case IdentifierKind.Global:
                    case (IdentifierKind.Local | IdentifierKind.Global):
                        filledEk = ElementKindIdsByGuid.Get(ek.GuidId);
                        break;
                    default:
                        break;
                }
			}
			catch (Exception exc)
			{
				res.Add(exc);
			}
			return res;
		}

        /// <summary>
        /// Custom accessors store handlers in the session's list instead of a static field, so each
        /// session has its own subscribers. Adding a handler that is already present and removing
        /// one that is absent are both silently ignored.
        /// </summary>
        public static event ResultEventHandler<ElementKindEventArgs> ElementKindChanged
        {
            add
            {
                lock (SessionData.ChangedHandlers)
                {
                    if (!SessionData.ChangedHandlers.Contains(value))
                        SessionData.ChangedHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.ChangedHandlers)
                {
                    if (SessionData.ChangedHandlers.Contains(value))
                        SessionData.ChangedHandlers.Remove(value);
                }
            }
        }

        /// <summary>
        /// Sends a change to every subscriber through FCommonServer.BeginInvoke, so handlers run
        /// asynchronously and their own results never reach this result. Only exceptions raised
        /// while queueing a handler are recorded, and a failed queue does not stop the others.
        /// </summary>
        static IResult OnElementKindChanged(IElementKind ek, DataChangeType changeType)
        {
            // A null kind fails validation, and nothing is sent.
            CResult res = EVRIVIKParamsValidator.Validate(Resources.ElementKindChange,
                        new CParamValidator("ek", ek, ek != null));
            if (!res.Success)
                return res;
            foreach (ResultEventHandler<ElementKindEventArgs> d in SessionData.ChangedHandlers)
                try
                {
                    FCommonServer.BeginInvoke(null, d, new ElementKindEventArgs(ek, changeType), null, null);
                }
                catch (Exception exc)
                {
                    res.Add(exc);
                }
            return res;
        }

        /// <summary>
        /// Stricter than ElementKindChanged: a null handler is ignored, but adding a handler twice
        /// throws ElementKindHandlerAlreadyRegisteredException, and removing an unknown one throws
        /// ElementKindHandlerNotRegisteredWarning.
        /// </summary>
        public static event EventHandler<CancelElementKindChangingEventArgs> ElementKindChanging
        {
            add
            {
                if (value == null)
                    return;
                lock (SessionData.ChangingHandlers)
                {
                    if (SessionData.ChangingHandlers.Contains(value))
                        throw new ElementKindHandlerAlreadyRegisteredException();
                    SessionData.ChangingHandlers.Add(value);
                }
            }
            remove
            {
                if (value == null)
                    return;
                lock (SessionData.ChangingHandlers)
                {
                    if (!SessionData.ChangingHandlers.Contains(value))
                        throw new ElementKindHandlerNotRegisteredWarning();
                    SessionData.ChangingHandlers.Remove(value);
                }
            }
        }

        /// <summary>
        /// Gives every Changing handler a chance to veto an add, modify or delete. The first
        /// handler that sets Cancel ends the loop with a StructsActionCancelledException in the
        /// result, which callers treat as failure. A handler that throws is recorded, but its args
        /// are still checked and the remaining handlers still run.
        /// </summary>
        static IResult CanChangeElementKind(IElementKind ek, DataChangeType changeType)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resources.ElementKindChanging,
                        new CParamValidator("ek", ek, ek != null));
            if (!res.Success)
                return res;
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) 
            {
                // While replication is in progress no handler is called, so changes made by
                // replication cannot be vetoed.
                if (!ReplicationScope.ReplicationInProgress)     
                {
                    foreach (EventHandler<CancelElementKindChangingEventArgs> d in SessionData.ChangingHandlers)
                    {
                        // Each handler gets fresh args, so one handler's Cancel or reason never
                        // carries over to the next.
                        CancelElementKindChangingEventArgs args = new CancelElementKindChangingEventArgs(ek, changeType);
                        try
                        {
                            d(null, args);
                        }
                        catch (Exception exc)
                        {
                            res.Add(exc);
                        }
                        if (args.Cancel)
                        {
                            StructsActionCancelledException ex = null;
                            // With a cancel reason, the reason becomes the exception text. Without
                            // one, the exception is built from the kind id, the change type and
                            // the handler. Either way, its message is also added as info.
                            if (!string.IsNullOrEmpty(args.CancelReason))
                                ex = new StructsActionCancelledException(args.CancelReason, ek != null ? ek.Id : null, changeType, d);
                            else
                                ex = new StructsActionCancelledException(ek != null ? ek.Id : null, changeType, d);
                            res.Add(ex);
                            res.AddInfo(ex.Message);
                            return res;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Rebuilds the context subscriptions from scratch: it unpins every key it holds, then pins
        /// each kind of type BO using that kind's own ChangesNotification key. It runs under the
        /// map's lock, so pinning and unpinning on other threads wait until it ends.
        /// </summary>
        static void RePinElementKindsChangesNotifications()
        {
            CResult res = new CResult("FElementKind.RePinElementKindsChangesNotifications");
            lock (SessionData.ContextChangeToElemKind)
            {
                foreach (IContextKey key in new List<IContextKey>(SessionData.ContextChangeToElemKind.Keys))
                    UnPinFromElementKindChangeContext(key);
                IList<IElementKind> eks;
                // Filter.ByElementKindType calls Initialize, which returns early during
                // initialization because Initializing is set.
                res.Add(Struct.FElementKind.Filter.ByElementKindType(ElementKindType.BO, out eks));
                // On a failed read the last subresult is traced and the method returns with no
                // pins at all, since every old key was removed above.
                if (!res.Success)
                {
                    FTrace.TraceError("{0}: nie udało się pobrać wszystkich rodzajów elementów: {1}.", 
                                      "ElementKind.ElementKindsChangesNotifications",
                                      res.FinishedOperationDescription, res.Subresults[res.Subresults.Count - 1]);
                    return;
                }
                // A kind whose pin fails is traced by its guid, and the loop goes on with the next
                // kind.
                foreach (IElementKind ek in eks)
                    if (PinToElementKindChangeContext(ek).Success == false)
                        FTrace.TraceError("Nie udało się wpięcie pod klucz kontekstu zmian rodzaju elementu o identyfikatorze " + ek.Id.GuidId.ToString(),
                                              "ElementKind.ElementKindsChangesNotifications");
            }
        }

        /// <summary>
        /// Ends the context subscription for one key and drops it from the map. A null key or a key
        /// that is not mapped does nothing. If unsubscribing fails, the failure is traced and the
        /// mapping is still removed.
        /// </summary>
        static void UnPinFromElementKindChangeContext(IContextKey ctxKey)
        {
            if (ctxKey == null)
                return;
            lock (SessionData.ContextChangeToElemKind)
            {
                if (SessionData.ContextChangeToElemKind.ContainsKey(ctxKey))
                {
                    if (!FContext.UnSubscribeFromValueChanges(ElementInElementKindChanged, ctxKey.ContextName, ctxKey.ContextKey).Success)
                        FTrace.TraceError("Nie udało się wyrejestrowuje zmian klucza z listy subskrybentów", "ElementKind.ElementKindChangeContext");
                    SessionData.ContextChangeToElemKind.Remove(ctxKey);
                }
            }
            return;
        }

        /// <summary>
        /// Pins a kind on its own ChangesNotification key. A kind without a key is accepted and
        /// pins nothing.
        /// </summary>
        static IResult PinToElementKindChangeContext(IElementKind ek)
        {
            return PinToElementKindChangeContext(ek.Id, ek.ChangesNotification);
        }

        /// <summary>
        /// Subscribes ElementInElementKindChanged to value changes under ctxKey and records which
        /// kind the key belongs to. A null key succeeds without subscribing. A key that is already
        /// mapped to any kind gives ElementKindContextKeyAlreadyUsedException, so one context key
        /// serves one kind at most.
        /// </summary>
        static IResult PinToElementKindChangeContext(IIdentifier ekId, IContextKey ctxKey)
        {
            CResult res = new CResult(EVRIVIKUtility.FormatString(Resources.PinToElemKindChange, ctxKey));
            #region
            try
            {
                if (ctxKey != null)
                {
                    lock (SessionData.ContextChangeToElemKind)
                    {
                        if (SessionData.ContextChangeToElemKind.ContainsKey(ctxKey))
                        {
                            res.Add(new ElementKindContextKeyAlreadyUsedException(ekId, ctxKey));
                        }
                        if (res.Success)
                        {
                            // Subscribes with high priority and single-event flood control, then
                            // records the key-to-kind mapping.
                            res.Add(FContext.SubscribeForValueChanges(ElementInElementKindChanged, ctxKey.ContextKey, ctxKey.ContextName, 150, SubscriberPriority.High, SubscribersFloodControl.SingleEvent));
                            SessionData.ContextChangeToElemKind.Add(ctxKey, ekId);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            #endregion
            return res;
        }

        /// <summary>
        /// Context subscriber that mirrors client rows into elements. It wraps the changed value in
        /// ElementsHolder, finds the pinned kind by the event's context and key, and reads that
        /// kind's row. An added row creates and saves an element and then adds a TDPP link row. A
        /// deleted row removes the element with the holder's id and guid. Every failure is traced,
        /// never thrown, because this runs inside the context's notification.
        /// </summary>
        static void ElementInElementKindChanged(object sender, ContextEventArgs args)
        {
            #region
            try
            {
                ElementsHolder holder = new ElementsHolder(args.Value);
                // Values that do not form a valid holder, or detached rows, carry no change to
                // mirror.
                if (!holder.Valid)
                    return;
                if (holder.DataState == DataRowState.Detached)
                    return;
                // Rebuilt from the event arguments; the lookup depends on it matching the key
                // stored when the kind was pinned.
                CContextKey key = new CContextKey(args.Context, args.Key);
                IIdentifier ekId = null;
                DataSetStruct.ElementKindsRow ekr = null;
                lock (SessionData.ContextChangeToElemKind)
                {
                    if (!SessionData.ContextChangeToElemKind.ContainsKey(key))
                    {
                        FTrace.TraceError("Nieznany klucz kontekstu dla FElementKind.ElementInElementKindChanged: {0}",
                                              "ElementKind.ElementKindChanged", key);
                        return;
                    }
                    ekId = SessionData.ContextChangeToElemKind[key];
                    // Reads the kind's row straight from the database; the object cache is not
                    // used for rows. The call is made while the pin map is still locked.
                    IResult getEkr = GetElementKind(new CIdentifier(ekId), out ekr);
                    // A failed read is traced with each error message. Only a successful read that
                    // finds no row stops the handler at this point.
                    if (!getEkr.Success)
                    {
                        FTrace.TraceError("nie udało się odczytać rodzaju elementu z powodu wyjątków",
                                                  "ElementKind.ElementKindChanged");
                        foreach (Exception exc in getEkr.GetErrors(true, typeof(Exception)))
                            FTrace.TraceError(exc.Message, "ElementKind.ElementKindChanged");
                    }
                    else if (ekr == null)
                    {
                        FTrace.TraceError("nie odnaleziono rodzaju elementu",
                                              "ElementKind.ElementKindChanged");
                        return;
                    }
                }
                switch (holder.DataState)
                {
                    case DataRowState.Added:
                        CResult resAdd = new CResult("FElementKind.ElementInElementKindChanged@Added");
                        IElement elem = null;
                        // FElements.NewElement supplies a blank element. The holder's fields are
                        // copied onto it, and ElementKind is set to the pinned kind's id.
                        resAdd.Check(FElements.NewElement(out elem));
                        elem.Shortcut = holder.Shortcut;
                        elem.Title = holder.Title;
                        elem.Active = holder.Active;
                        elem.AccountNo = holder.AccountNo;
                        elem.Description = holder.Description;
                        elem.ExtendedAttributes = holder.Attributes;
                        elem.ElementKind = ekId;
                        resAdd.Add(FElements.SaveElement(elem));
                        if (resAdd.Success)
                        {
                            // The link row is written only after the element was saved, because it
                            // needs the element's new id. args.Value is passed as a DataRow, and
                            // MakeTDPP rejects a null row.
                            resAdd.Add(MakeTDPP(ekr, elem.Id, args.Value as DataRow));
                            if (!resAdd.Success)
                                FTrace.TraceError("{0}: nie udało się dołączenie elementu do TDPP, IId({1}, {2}): {3}",
                                                  "ElementKind.ElementKindChanged",
                                                  resAdd.FinishedOperationDescription, holder.Id, holder.Guid, resAdd.Subresults[resAdd.Subresults.Count - 1]);
                        }
                        else
                            FTrace.TraceError("{0}: nie udało się dodanie elementu chronionego, IId({1}, {2}): {3}",
                                              "ElementKind.ElementKindChanged",
                                              resAdd.FinishedOperationDescription, holder.Id, holder.Guid, resAdd.Subresults[resAdd.Subresults.Count - 1]);
                        break;
                    case DataRowState.Deleted:
                        CResult resRem = new CResult("FElementKind.ElementInElementKindChanged@Deleted");
                        // Deletion goes by the holder's own id and guid, not through the TDPP link
                        // row.
                        resRem.Add(FElements.RemoveElement(new CIdentifier(holder.Id, holder.Guid)));
                        if (!resRem.Success)
                            FTrace.TraceError("{0}: nie udało się usunięcie elementu, IId({1}, {2}): {3}",
                                              "ElementKind.ElementKindChanged",
                                              resRem.FinishedOperationDescription, holder.Id, holder.Guid, resRem.Subresults[resRem.Subresults.Count - 1]);
                        break;
                    // Updates to client rows are not mirrored; only additions and deletions change
                    // elements.
                    case DataRowState.Unchanged:
                    case DataRowState.Modified:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                FTrace.TraceError("FElementKind.ElementInElementKindChanged: " + exc.ToString(),
                                  "ElementKind.ElementKindChanged");
            }
            #endregion
        }

        /// <summary>
        /// Adds one link row to the kind's TDPP table, whose name is the base table name with the
        /// resource prefix. The row holds the client row's primary-key values, the new element's
        /// int id, the kind id and a new guid, and is saved with the reserved save command. Both
        /// the TDPP and the base table must be registered entities.
        /// </summary>
        static CResult MakeTDPP(DataSetStruct.ElementKindsRow ekr, IIdentifier addedElemId, DataRow clientRow)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resources.MakeTDPP,
                        new CParamValidator("ekr", ekr),
                        new CParamValidator("addedElemId", addedElemId),
                        new CParamValidator("clientRow", clientRow));
            if (!res.Success)
                return res;
            try
            {
                DataTable dtBase, dtTdpp;
                res.Add(DALFRegistration.GetRegisteredEntity(Resources.BASE_TABLENAME_PREFIX + ekr.BaseTableName, out dtTdpp));
                res.Add(DALFRegistration.GetRegisteredEntity(ekr.BaseTableName, out dtBase));
                if (res.Success)
                {
                    DataRow row = dtTdpp.NewRow();
                    // The key columns come from the registered base table, and values are copied
                    // from the client row by column name. For a base table keyed on two columns,
                    // both values are copied, so the link row points back at exactly that client
                    // row.
                    foreach (DataColumn col in dtBase.PrimaryKey)
                        row[col.ColumnName] = clientRow[col.ColumnName];
                    row[Resources.BASE_TABLE_COLUMN_ELEMENTID] = addedElemId.IntId;
                    row[Resources.BASE_TABLE_COLUMN_EKID] = ekr.ElementKindId;
                    row[Resources.BASE_TABLE_COLUMN_GUID] = Guid.NewGuid();
                    dtTdpp.Rows.Add(row);
                    res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dtTdpp)));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

		#region Internal services

        // usługa opakowująca rzucanie delegatów @ref BulkObjectInfoHandler w string@
        internal static string Handler2String(Delegate d)
        {
            // Stores a delegate as "DeclaringType.FullName>>MethodName". For example, a delegate
            // to static method M of type N.T becomes "N.T>>M". A null delegate becomes an empty
            // string, which String2Handler turns back into null.
            if (d != null)
                return EVRIVIKUtility.FormatString("{0}>>{1}",
                       d.Method.DeclaringType.FullName, d.Method.Name);
            else
                return "";
        }
        // usługa rozpakowująca uprzednio spakowanego delegata z @ref Handler2String@
        internal static Delegate String2Handler(string s, Type handlerType)
        {
            // Null and empty strings both give no handler, matching the empty text written for a
            // null delegate.
            if ((s == null) || (s == ""))
                return null;
            // Empty parts are dropped, so "N.T>>M" gives two parts, while "N.T>>" gives one and is
            // rejected with an ArgumentException below.
            string[] splits = s.Split(new string[] { ">>" },
                                      StringSplitOptions.RemoveEmptyEntries);
            if ((splits != null) && splits.Length != 2)
                throw new ArgumentException(Resources.DelegateFormatNotSupported, s);
            if (splits == null)
                return null;
            // Builds a static delegate of the given type and ignores case in the method name.
            return Delegate.CreateDelegate(
                   handlerType,
                   HandlerType(splits[0]),
                   splits[1], false, true);
        }

        // The stored type name holds no assembly, so a type Type.GetType does not find is looked
        // up in the loaded assemblies.
        static Type HandlerType(string typeName)
        {
            // Type.GetType without an assembly name searches only the calling assembly and
            // mscorlib. When that fails, the first loaded assembly that knows the name wins. A
            // null result makes Delegate.CreateDelegate throw in String2Handler.
            Type t = Type.GetType(typeName);
            if (t == null)
                foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = a.GetType(typeName)) != null)
                        break;
            return t;
        }

        //conversions helpers:
        //************************************************************

        internal static CElementKind InstanceFromRow(DataSetStruct.ElementKindsRow r)
        {
            // Turns a row into a CElementKind, mapping each nullable column to a default. A null
            // SetDefId gives CIdentifier.Empty; otherwise the id is paired with an empty guid. The
            // context key needs both its name and its key, or it is null. Null table names and
            // schemas become empty strings, and the handlers are rebuilt with String2Handler.
            if (r == null)
                return null;
            CElementKind ek = new CElementKind(r.ElementKindId, r.Guid, r.Shortcut, r.Name, (ElementKindType)r.ElementType, r.Owner, r.Replicated,
                r.IsSetDefIdNull() ? CIdentifier.Empty : new CIdentifier(r.SetDefId, Guid.Empty),
                r.IsChangesNotifCtxKeyNull() || r.IsChangesNotifCtxNameNull() ? null : new CContextKey(r.ChangesNotifCtxName, r.ChangesNotifCtxKey),
                r.IsBaseTableNameNull() ? string.Empty : r.BaseTableName, r.IsBaseTableXSDSchemaNull() ? string.Empty : r.BaseTableXSDSchema,
                r.IsRelationTableNameNull() ? string.Empty : r.RelationTableName, r.IsRelationTableXSDSchemaNull() ? string.Empty : r.RelationTableXSDSchema,
                (StructElementsBaseRelation)r.ElementBaseRelation,
                r.IsInfoHandlerNull() ? null : (ObjectInfoHandler)String2Handler(r.InfoHandler, typeof(ObjectInfoHandler)),
                r.IsBulkInfoHandlerNull() ? null : (BulkObjectInfoHandler)String2Handler(r.BulkInfoHandler, typeof(BulkObjectInfoHandler)));
            // Every converted row is also registered in both id maps, so any read that goes
            // through here keeps the maps current. The maps must exist, which means the session
            // must be initialized.
            SessionData.ElementKindIdsByGuid.Add(ek.Id.GuidId, ek.Id);
            SessionData.ElementKindIdsByInt.Add(ek.Id.IntId, ek.Id);
            return ek;
        }

        /// <summary>
        /// Copies a kind's fields onto a row. The row's int id is not written; the database assigns
        /// it on add and the read row already holds it on modify.
        /// </summary>
        private static void InstanceToRow(IElementKind ek, DataSetStruct.ElementKindsRow r) //ToRow
        {
            // A kind whose id equals CIdentifier.Empty gets a fresh guid. Any other kind keeps its
            // own guid, including a guid requested through AddElementKind.
            r.Guid = ek.Id.Equals(CIdentifier.Empty) ? Guid.NewGuid() : ek.Id.GuidId;
            r.Name = ek.Name;
            r.Owner = ek.Owner;
            r.Shortcut = ek.Shortcut;
            r.ElementType = (int)ek.ElementType;
            r.Replicated = ek.Replicated;
            // In a common-data session, or when replication writes into common data, SetDefId is
            // stored as null whatever the kind holds. Elsewhere it is stored only when set and not
            // Empty.
            if ((FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData) ||
                (ReplicationScope.ReplicationInProgress && ReplicationScope.CurrentSessionIsCommonData))
                r.SetSetDefIdNull();
            else if ((ek.SetDefinitionId != null) && !ek.SetDefinitionId.Equals(CIdentifier.Empty))
                r.SetDefId = ek.SetDefinitionId.IntId;
            else
                r.SetSetDefIdNull();
            // The context key is stored as both columns or neither, matching how InstanceFromRow
            // reads it back.
            if (ek.ChangesNotification != null)
            {
                r.ChangesNotifCtxKey = ek.ChangesNotification.ContextKey;
                r.ChangesNotifCtxName = ek.ChangesNotification.ContextName;
            }
            else
            {
                r.SetChangesNotifCtxNameNull();
                r.SetChangesNotifCtxKeyNull();
            }
            // An empty base table name clears both the name and its schema. A named table keeps
            // the schema even when that schema is empty.
            if (ek.BaseTableName != "")
            {
                r.BaseTableName = ek.BaseTableName;
                r.BaseTableXSDSchema = ek.BaseTableSchema;
            }
            else
            {
                r.SetBaseTableNameNull();
                r.SetBaseTableXSDSchemaNull();
            }
            if (ek.RelationTableName != "")
            {
                r.RelationTableName = ek.RelationTableName;
                r.RelationTableXSDSchema = ek.RelationTableSchema;
            }
            else
            {
                r.SetRelationTableNameNull();
                r.SetRelationTableXSDSchemaNull();
            }
            r.ElementBaseRelation = (int)ek.ElementsBaseRelation;
            // Handlers are stored as text from Handler2String, so only static methods round-trip,
            // as CheckInfoHandlersAreOK requires before a save.
            if (ek.InfoHandler != null)
                r.InfoHandler = Handler2String(ek.InfoHandler);
            else
                r.SetInfoHandlerNull();
            if (ek.BulkInfoHandler != null)
                r.BulkInfoHandler = Handler2String(ek.BulkInfoHandler);
            else
                r.SetBulkInfoHandlerNull();
        }
        
		// sprawdza czy patrametry podane jako delegaty peselu nie są metodami instancji
		// w zwiazku z tym nie maja referencji do zadnego obiektu i moga byc wywolane 
		// tylko jako static wenetrze delegaty.
		private static bool CheckInfoHandlersAreOK(params Delegate[] delegates)
		{
		    // Null delegates pass. A single instance-method delegate fails the whole set, because
		    // Handler2String keeps only the type and method name and cannot store a target object.
		    foreach (Delegate d in delegates)
		    {
		        if (d != null && !d.Method.IsStatic)
		            return false;
		    }
			return true;
		}

		/// <summary>
		/// Convenience overload that discards the saved row.
		/// </summary>
		private static IResult _AddElementKind(IElementKind iElementKind)
		{
			DataSetStruct.ElementKindsRow dr = null;
			return _AddElementKind(iElementKind, out dr);
		}
		
		/// <summary>
		/// Order of steps: handler check, veto by Changing handlers, schema fill from the DAL
		/// registry, building the row, then in one transaction the save and the context pin. The
		/// kind's id is set before the transaction completes, and the broadcast happens after it.
		/// Returning early from inside the transaction leaves it uncompleted.
		/// </summary>
		private static IResult _AddElementKind(IElementKind iElementKind, out DataSetStruct.ElementKindsRow dr)
		{
			// Set to the new row only when the method gets far enough to build it. On an early
			// failure it stays null.
			dr = null;
			#region Add element kind

			CResult res = new CResult(Resources.AddingNewElementKind);

			// An instance-method handler fails the add with an ArgumentException in the result.
			// _ModifyElementKind throws in the same case instead.
			if (!CheckInfoHandlersAreOK(iElementKind.InfoHandler, iElementKind.BulkInfoHandler))
				return res.Add(new ArgumentException(
                                   Resources.CannotUseInstanceDelegate));
			// czykamy czy mozna dodac ElementKind - a moze jest zablokowany?
			res.Add(CanChangeElementKind(iElementKind, DataChangeType.Add));
			// A vetoed or invalid add stops here, before anything is written.
			if (!res.Success)
				return res;

			// gdy w EK operujemy na własnej tabli, to
			// musimy zaktualizować informację o xsdschema
			if (iElementKind.BaseTableName != "" || iElementKind.RelationTableName != "")
			{
				DataSet dt = null;
				// Reads every registered DAL entity so schemas can be generated for table names
				// the kind refers to.
				res.Add(DALFRegistration.GetRegisteredEntities(out dt));
				// A schema is filled in only when the kind names a table, has no schema yet, and
				// the table is registered. A schema the caller supplied is kept as is. The
				// generated text is written onto iElementKind itself.
				if (iElementKind.BaseTableName != "" && iElementKind.BaseTableSchema == "" && dt.Tables.IndexOf(iElementKind.BaseTableName) != -1)
				{
				using (StringWriter st = new StringWriter())
				{
					// WriteXmlSchema with writeHierarchy true also includes tables related to this
					// one.
					dt.Tables[iElementKind.BaseTableName].WriteXmlSchema(st, true);
					iElementKind.BaseTableSchema = st.ToString();
				}
				}
				if (iElementKind.RelationTableName != "" && iElementKind.RelationTableSchema == "" && dt.Tables.IndexOf(iElementKind.RelationTableName) != -1)
				{
				using (StringWriter st = new StringWriter())
				{
					dt.Tables[iElementKind.RelationTableName].WriteXmlSchema(st, true);
					iElementKind.RelationTableSchema = st.ToString();
				}
				}
			}

			// og bierzemy tabele ze schemat
			DataSetStruct.ElementKindsDataTable dt2 = new DataSetStruct.ElementKindsDataTable();

			// akualizujemy informacej
			dr = dt2.NewElementKindsRow();
			// The row takes its values from the kind, which now includes any schema generated
			// above.
			InstanceToRow(iElementKind, dr);	// aktualizuje sobie dr
			dt2.AddElementKindsRow(dr);

			// Returning before tran.Complete() leaves the scope uncompleted, so the save is not
			// committed.
			using (TransScope tran = new TransScope())
			{
				#region Save kind and update context

				// The save is expected to give dr the database id, since dr.ElementKindId is read
				// back below for the pin and for the kind's id.
				res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt2)));
			    if (!res.Success)
				    return res;

				// Only kinds with a base table are pinned to their notification context. A key
				// already used by another kind fails the whole add inside the transaction.
				if (iElementKind.BaseTableName != "")
				{
					// musimy wyliczyc swoj wlasny idenyfikaror
					res.Add(PinToElementKindChangeContext(new CIdentifier(dr.ElementKindId, dr.Guid),
                                                          iElementKind.ChangesNotification));
					if (!res.Success)
						return res;
				}
				#endregion

				// podepnijmy element kind do obietk
				iElementKind.Id = new CIdentifier(dr.ElementKindId, dr.Guid);
				tran.Complete();
			}
			// Sent after the transaction so subscribers never see an uncommitted kind.
			// InstanceFromRow also records the new ids in both maps.
			res.Check(OnElementKindChanged(InstanceFromRow(dr), DataChangeType.Add));
			#endregion
			return res;
		}

		// dla starych skryptow
		internal static IResult AddElementKind(string shortcut, 
                                               string name, 
                                               string owner, 
                                               ObjectInfoHandler infoHandler, 
                                               BulkObjectInfoHandler bulkInfoHandler,
 	    										string baseEntityName, 
                                               IIdentifier setDefId,
 	    									   StructElementsBaseRelation elementsBaseRelation,
 	    									   IContextKey changesNodification, 
                                               ElementKindType ekType,
                                               out IElementKind elementKind)
		{
			// Passes no relation table and Guid.Empty as the required guid on to the full
			// overload.
			elementKind = null;
			return AddElementKind(shortcut, name, owner, infoHandler, bulkInfoHandler, 
                                  baseEntityName, "", setDefId, 
			    				  elementsBaseRelation,
			    				  changesNodification,
			    				  ekType,
			    				  Guid.Empty,
                                  out elementKind);
		}

		// dla nowych skryptow
		internal static IResult AddElementKind(string shortcut, 
                                               string name, 
                                               string owner,
                                               ObjectInfoHandler infoHandler, 
                                               BulkObjectInfoHandler bulkInfoHandler,
                                               string baseEntityName, 
                                               string relationEntityName, 
                                               IIdentifier setDefId,
                                               StructElementsBaseRelation elementsBaseRelation,
                                               IContextKey changesNodification, 
                                               ElementKindType ekType,
                                               Guid requiredGuid, 
                                               out IElementKind elementKind)
		{
		    // Same as the longer overload with bRep true, so kinds added this way are marked for
		    // replication.
		    return AddElementKind(
		        shortcut, 
                name, 
                owner, 
                infoHandler, 
                bulkInfoHandler, 
                baseEntityName, 
                relationEntityName, 
                setDefId, 
                elementsBaseRelation,
                changesNodification, 
                ekType, 
                requiredGuid,
                true, 
                out elementKind);
		}

        /// <summary>
        /// Builds a CElementKind with IntId -1, the required guid and empty schemas, which
        /// _AddElementKind fills from the registry where possible. elementKind is set only when the
        /// add succeeds, and it is the same object that received the new id.
        /// </summary>
        internal static IResult AddElementKind(string shortcut,
                                               string name,
                                               string owner,
                                               ObjectInfoHandler infoHandler,
                                               BulkObjectInfoHandler bulkInfoHandler,
                                               string baseEntityName,
                                               string relationEntityName,
                                               IIdentifier setDefId,
                                               StructElementsBaseRelation elementsBaseRelation,
                                               IContextKey changesNotification,
                                               ElementKindType ekType,
                                               Guid requiredGuid, 
                                               bool bRep,
                                               out IElementKind elementKind)
        {
            elementKind = null;
            // Validate with no parameter validators only starts the result under the operation
            // name.
            CResult res = EVRIVIKParamsValidator.Validate(Resources.AddingNewElementKind);
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                CElementKind obj = new CElementKind(-1, requiredGuid, shortcut, name, ekType, owner,  bRep,
                                                    setDefId,
                                                    changesNotification, 
                                                    baseEntityName, string.Empty,
                                                    relationEntityName, string.Empty,
                                                    elementsBaseRelation, infoHandler, bulkInfoHandler);
                // An exception from the CElementKind constructor or the add is caught below and
                // recorded; it is not rethrown.
                res.Add(_AddElementKind(obj));
                if (res.Success)
                    elementKind = obj;
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

	    /// <summary>
	    /// Row-returning overload without a relation table; it passes an empty name through.
	    /// </summary>
	    internal static IResult AddElementKind(string shortcut, 
                                               string name, 
                                               string owner, 
                                               ObjectInfoHandler infoHandler, 
                                               BulkObjectInfoHandler bulkInfoHandler,
                                               string baseTableName, 
                                               IIdentifier setDefId,
                                               StructElementsBaseRelation elementsBaseRelation,
                                               IContextKey changesNotification, 
                                               ElementKindType ekType,
                                               Guid requiredGuid, 
                                               out DataSetStruct.ElementKindsRow elementKind)
		{
            return AddElementKind(
                shortcut,
                name,
                owner,
                infoHandler,
                bulkInfoHandler,
                baseTableName,
                "",
                setDefId,
                elementsBaseRelation,
                changesNotification,
                ekType,
                requiredGuid,
                out elementKind);
		}

        /// <summary>
        /// Row-returning overload that fixes bRep to true.
        /// </summary>
        internal static IResult AddElementKind(string shortcut, 
                                               string name, 
                                               string owner, 
                                               ObjectInfoHandler infoHandler, 
                                               BulkObjectInfoHandler bulkInfoHandler,
                                               string baseTableName, 
                                               string relationTableName, 
                                               IIdentifier setDefId,
                                               StructElementsBaseRelation elementsBaseRelation,
                                               IContextKey changesNotification, 
                                               ElementKindType ekType,
                                               Guid requiredGuid, 
                                               out DataSetStruct.ElementKindsRow elementKind)
        {
            return AddElementKind(
                shortcut,
                name,
                owner,
                infoHandler,
                bulkInfoHandler,
                baseTableName,
                relationTableName,
                setDefId,
                elementsBaseRelation,
                changesNotification,
                ekType,
                requiredGuid,
                true,
                out elementKind);
        }

        /// <summary>
        /// Row-returning form: on success elementKind is the saved ElementKindsRow. Any failure
        /// resets it to null.
        /// </summary>
        internal static IResult AddElementKind(string shortcut,
                                               string name,
                                               string owner,
                                               ObjectInfoHandler infoHandler,
                                               BulkObjectInfoHandler bulkInfoHandler,
                                               string baseTableName,
                                               string relationTableName,
                                               IIdentifier setDefId,
                                               StructElementsBaseRelation elementsBaseRelation,
                                               IContextKey changesNotification,
                                               ElementKindType ekType,
                                               Guid requiredGuid,
                                               bool bRep,
                                               out DataSetStruct.ElementKindsRow elementKind)
        {
            elementKind = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.AddingNewElementKind);
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                CElementKind obj = new CElementKind(-1, requiredGuid, shortcut, name, ekType, owner, bRep,
                                                    setDefId,
                                                    changesNotification,
                                                    baseTableName, string.Empty,
                                                    relationTableName, string.Empty,
                                                    elementsBaseRelation, infoHandler, bulkInfoHandler);
                // _AddElementKind may return a built row even when a later step failed, so the
                // reset below hides partial results from callers.
                res.Add(_AddElementKind(obj, out elementKind));
                if (!res.Success)
                    elementKind = null;
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Overload that takes explicit schemas and fixes bRep to true.
        /// </summary>
        internal static IResult AddElementKind(
                                        string shortcut, 
                                        string name, 
                                        string owner, 
                                        ObjectInfoHandler infoHandler, 
                                        BulkObjectInfoHandler bulkInfoHandler,
                                        string baseTableName, 
                                        string relationTableName, 
                                        string baseTableSchema, 
                                        string relationTableSchema, 
                                        IIdentifier setDefId,
                                        StructElementsBaseRelation elementsBaseRelation,
                                        IContextKey changesNotification, 
                                        ElementKindType ekType,
                                        Guid requiredGuid, 
                                        out DataSetStruct.ElementKindsRow elementKind)
        {
            return AddElementKind(
                shortcut,
                name,
                owner,
                infoHandler,
                bulkInfoHandler,
                baseTableName,
                relationTableName,
                baseTableSchema,
                relationTableSchema,
                setDefId,
                elementsBaseRelation,
                changesNotification,
                ekType,
                requiredGuid,
                true,
                out elementKind);
		}

        /// <summary>
        /// The only add path that passes schemas through. _AddElementKind generates a schema only
        /// for a table whose schema is still empty, so supplied schemas are kept.
        /// </summary>
        internal static IResult AddElementKind(
                                        string shortcut, 
                                        string name, 
                                        string owner, 
                                        ObjectInfoHandler infoHandler, 
                                        BulkObjectInfoHandler bulkInfoHandler,
                                        string baseTableName, 
                                        string relationTableName, 
                                        string baseTableSchema, 
                                        string relationTableSchema, 
                                        IIdentifier setDefId,
                                        StructElementsBaseRelation elementsBaseRelation,
                                        IContextKey changesNotification, 
                                        ElementKindType ekType,
                                        Guid requiredGuid,
                                        bool bRep, 
                                        out DataSetStruct.ElementKindsRow elementKind)
        {
            elementKind = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.AddingNewElementKind);
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                CElementKind obj = new CElementKind(
                        -1, requiredGuid, shortcut, name, ekType, owner, bRep,
                        setDefId,
                        changesNotification, 
                        baseTableName, baseTableSchema,  
                        relationTableName, relationTableSchema,
                        elementsBaseRelation, infoHandler, bulkInfoHandler);
                res.Add(_AddElementKind(obj, out elementKind));
                if (!res.Success)
                    elementKind = null;
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

		/// <summary>
		/// Updates an existing kind. It re-reads the stored row, keeps its old context key,
		/// overwrites the row from the kind, and in one transaction saves, unpins the old key and
		/// pins the new one. It then refreshes the object cache if the kind was cached and sends a
		/// Modify change, which the id maps ignore.
		/// </summary>
		private static IResult _ModifyElementKind(IElementKind ek)
		{
			#region Modify kind

			CResult res = new CResult(Resources.ModifyElementKind);

			// Unlike _AddElementKind, an instance-method handler makes this method throw.
			// SaveElementKind catches the exception and records it.
			if (!CheckInfoHandlersAreOK(ek.InfoHandler, ek.BulkInfoHandler))
				throw new ArgumentException(Resources.CannotUseInstanceDelegate);
			// czy możemy zmienic element kind? moze jest zablokowany?
			res.Add(CanChangeElementKind(ek, DataChangeType.Modify));
			if (!res.Success)
				return res;

			DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
			// pobieramy sobie rodzaj elementu z bazy BO
			res.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dt, 
                                  DALMaker.MakeIdentifierCondition(ek.Id, dt.ElementKindIdColumn, dt.GuidColumn))));
			if (!res.Success)
				return res;

			DataSetStruct.ElementKindsRow dr = null;
			if (dt.Rows.Count > 0)
				dr = dt.Rows[0] as DataSetStruct.ElementKindsRow;

			// A missing row gives an ElementKindNotFoundWarning plus info, and nothing is saved.
			if ((dt.Rows.Count == 0) || dr == null)
			{
				res.AddInfo(EVRIVIKUtility.FormatString(Resources.ElementKindNotFound, ek.Id));
				res.Add(new ElementKindNotFoundWarning(ek.Id));
				return res;
			}
			// pobieramy effective contextnotify - jako efek uboczny odpalimy po tym unpin
			IContextKey effContextKey = null;
			// The stored key is captured before InstanceToRow overwrites the row, because it is
			// needed to unpin the old subscription.
			if (!dr.IsChangesNotifCtxKeyNull() && !dr.IsChangesNotifCtxNameNull())
				effContextKey = new CContextKey(dr.ChangesNotifCtxName, dr.ChangesNotifCtxKey);
            // During replication or XML import the stored set-definition id wins over the incoming
            // one, since incoming ids carry only an int.
            if (ReplicationScope.ReplicationInProgress || XmlImportProcess.XmlImportProcessInProgress)
			{
				if (!dr.IsSetDefIdNull())
					ek.SetDefinitionId = new CIdentifier(dr.SetDefId, Guid.Empty);
			}
			// Fills in a missing int id from the stored row. For example, a kind found by guid
			// with IntId 0 takes the row's ElementKindId before the row is written.
			if (ek.Id.IntId < 1)
				ek.Id.IntId = dr.ElementKindId;
			InstanceToRow(ek, dr);
			#region Pin obj to context

			using (TransScope tran = new TransScope())
			{
				#region Save kind changes and established associated context

				res.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt)));
				if (!res.Success)
					return res;
				// The old key is unpinned after a successful save and before the new one is
				// pinned, so a kind keeping the same key does not collide with itself.
				UnPinFromElementKindChangeContext(effContextKey);
				// założę się, że teraz id składa się z samych 0(bo update), dlatego biorę zawartosci dr
				res.Check(PinToElementKindChangeContext(new CIdentifier(dr.ElementKindId, dr.Guid), ek.ChangesNotification));

				// A failed pin returns before Complete, so the row update is not committed either.
				if (!res.Success)
					return res;
				#endregion
				tran.Complete();
			}
			// The kind is rebuilt from the saved row, which also refreshes both id maps.
			CElementKind modified = InstanceFromRow(dr);
			IElementKind cached;
			// Kinds that were never cached stay out of the cache; only kinds Initialize loaded get
			// their cached copy replaced.
			if (SessionData.Cache.TryGetValue(modified.Id, out cached))
				SessionData.Cache.AddOrUpdate(new CElementKind(modified));
			res.Check(OnElementKindChanged(modified, DataChangeType.Modify));
			#endregion
			#endregion
			return res;
		}

		/// <summary>
		/// Metody delegujące do <c>RemoveElementKind(IIdentifier)</c> dla kompatybilności wstecz
		/// </summary>
		/// <param name="ek">obiekt <c>IElementKind</c></param>
		/// <returns>wynik wywołania</returns>
		internal static IResult DeleteElementKind(IElementKind ek)
		{
			// Kept for older callers. A null kind is passed on as CIdentifier.Empty.
			return RemoveElementKind(ek != null ? ek.Id : CIdentifier.Empty);
		}

        /// <summary>
        /// Removes element kind from the firm.
        /// </summary>
        /// <param name="id">System identifier of ek to remove.</param>
        /// <returns>Result of operation.</returns>
        public static IResult RemoveElementKind(IIdentifier id)
        {
            // Removes a kind, its TDPP table where one applies, and all its elements, in one
            // transaction. The work runs under the state lock after Initialize.
            CResult res = EVRIVIKParamsValidator.Validate(Resources.DeleteElementKind, new CParamValidator("id", id));
            if (res.Error) 
               return res;
            res.Check(FElementKind.Initialize());
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.DeleteElementKind, Resources.FELEMENTKIND_INITIALIZE));
                return res;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Removal needs the guid, so an id that carries only an int is completed
                    // first. For example, (12, Guid.Empty) gets the guid GetElementKindGuidById
                    // finds for 12. The guid is written into the caller's identifier object.
                    if (id.GuidId == Guid.Empty)
                    {
                        Guid ekGuid = Guid.Empty;
                        res.Add(GetElementKindGuidById(id.IntId, out ekGuid));
                        if (!res.Success)
                            return res;
                        id.GuidId = ekGuid;
                    }
                    res.Add(_RemoveElementKind(id));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.DeleteElementKind));
            }
            return res;
        }

		/// <summary>
		/// Metody delegujące do <c>RemoveElementKind(IIdentifier)</c> dla kompatybilności wstecz
		/// </summary>
		/// <param name="id"></param>
		/// <param name="removeMode"></param>
		/// <param name="changeType"></param>
		/// <returns>wynik wywołania</returns>
		[Obsolete("Używaj metody RemoveElementKind(IIdentifier id")]
		[ObsoleteFrom("12.0.31.0")]
		public static IResult RemoveElementKind(IIdentifier id, ObjectRemoveMode removeMode, out DataChangeType changeType)
		{
			// removeMode is ignored and changeType is set to Delete before the call.
			changeType = DataChangeType.Delete;
			return RemoveElementKind(id);
		}

        /// <summary>
        /// Reads the kind by identifier and lets Changing handlers veto the delete. In one
        /// transaction it drops the TDPP table when the relation table uses the TDPP prefix,
        /// deletes the kind's elements, then deletes the kind row. After committing it drops the
        /// kind from the cache, unpins its key and sends Delete, which also clears both id maps.
        /// </summary>
        private static IResult _RemoveElementKind(IIdentifier id)
        {
            #region Remove element kind
            CResult res = new CResult(Resources.DeleteElementKind);
            try
            {
                DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
                res.Check(DALFExec.ExecuteCmd(
                          DALMaker.MakeReadRequest(dt,
                          DALMaker.MakeIdentifierCondition(id, dt.ElementKindIdColumn, dt.GuidColumn))));
                if (!res.Success) 
                    return res;
                // A missing kind gives an ElementKindRemovingNotFoundWarning, and nothing is
                // deleted.
                if (dt.Rows.Count == 0)
                {
                    res.Add(new ElementKindRemovingNotFoundWarning(Resources.ElementKindRemovingNotFoundWarning, id));
                    return res;
                }
                DataSetStruct.ElementKindsRow row = dt[0];
                // Converting the row also refreshes the id maps, and gives the Changing handlers
                // and the Delete broadcast a full object.
                CElementKind ek = InstanceFromRow(row);
                res.Add(CanChangeElementKind(ek, DataChangeType.Delete));
                if (!res.Success) 
                    return res;

                using (TransScope tran = new TransScope(TransactionScopeOption.Required))
                {
                    // A key without a stored name falls back to a reserved default context name.
                    // InstanceFromRow instead needs both parts before it builds a key.
                    CContextKey effContextKey = null;
                    if (!row.IsChangesNotifCtxKeyNull())
                        effContextKey = new CContextKey(row.IsChangesNotifCtxNameNull() ? "EVRIVIKReservedDefaultContextName" : row.ChangesNotifCtxName,
                                                        row.ChangesNotifCtxKey);

                    #region BAU Drop TDPP
                    // Only kinds whose relation table carries the TDPP prefix and which also name
                    // a base table have the TDPP table dropped. A failed drop returns before
                    // Complete.
                    if (!row.IsRelationTableNameNull() && // == false
                        !row.IsBaseTableNameNull() && // == false
                        row.RelationTableName.StartsWith(Resources.BASE_TABLENAME_PREFIX))
                    {
                        // Drop Table
                        res.Add(DropSETable(row.BaseTableName));
                        if (!res.Success)
                            return res;
                    }
                    #endregion


                    #region BAU Delete elements
                    // Every element of this kind is deleted with one command on its ElementKindId
                    // before the kind row is deleted.
                    DataSetStruct.ElementsDataTable elemdt = new DataSetStruct.ElementsDataTable();
                    CDALRequest command = new CDALRequest(
                                              "EVRIVIKReservedCommandDelete", elemdt,
                                              new ICondition[] { new CCondition(elemdt.ElementKindIdColumn, row.ElementKindId) });
                    res.Add(DALFExec.ExecuteCmd(command));
                    #endregion
                    // Po tych wszystkich instrukcjach nadal mamy w kolekcji elemecenty, stąd poniższa instrukacja:
                    if (res.Success)
                    {
                        // Marking the row deleted in dt makes the reserved save command remove it
                        // from the database.
                        row.Delete();
                        res.Add(DALFExec.ExecuteCmd(
                                DALMaker.MakeRequest("EVRIVIKReservedCommandSave", dt)));
                    }
                    if (res.Success)
                    {
                        // The transaction is completed first. The cache, pin and broadcast steps
                        // run only once the delete has gone through.
                        tran.Complete();
                        SessionData.Cache.Remove(ek.Id);
                        if (row != null)
                            UnPinFromElementKindChangeContext(effContextKey);
                        if (ek != null)
                            res.Check(OnElementKindChanged(ek, DataChangeType.Delete));
                    }
                    else
                    {
                        // When the failure comes from a foreign-key constraint, the analysis
                        // returns its own result, which replaces res as the answer.
                        CResult fkRes = Lorvomex.Common.DAL.UserInfosUtility.AnalyzeDALSaveFKConstraintException(res);
                        if (fkRes != null)
                            return fkRes;
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
            #endregion
        }

        /// <summary>
        /// Obsolete wrapper that passes an empty application list to AddElementKindReferences.
        /// </summary>
        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddElementKindReference(IIdentifier ekId)
        {
            return AddElementKindReferences(ekId, new string[]{});
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult AddElementKindReferences(IIdentifier ekId, ICollection<string> apps)
        {
            // The apps list must be non-null and hold at least one entry.
            CResult res = EVRIVIKParamsValidator.Validate(Resources.FElementKind_AddElementKindReference,
                        new CParamValidator("ekId", ekId),
                        new CParamValidator("apps", apps, apps != null && apps.Count > 0));
            if (res.Error)
                return res;
            if (!res.Check(FElementKind.Initialize()).Success)
                return res;

            try
            {
                res.Check(_AddElementKindReferences(ekId, apps));
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Returns a success result and stores nothing.
        /// </summary>
        private static IResult _AddElementKindReferences(IIdentifier ekId, ICollection<string> apps)
        {
          return new CResult(Resources.FElementKind_AddElementKindReference);
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveElementKindReference(IIdentifier elementKind)
        {
            // Obsolete wrapper that passes the current application as the only entry.
            return RemoveElementKindReferences(elementKind, new string[]{FDALTableReference.GetApp()});
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult RemoveElementKindReferences(IIdentifier elementKind, ICollection<string> apps)
        {
            // Only validates the identifier; nothing is removed.
            return EVRIVIKParamsValidator.Validate(Resources.FElementKind_RemoveElementKindReference,
                    new CParamValidator("elementKind", elementKind));
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult _RemoveElementKindReference(IIdentifier elementKind)
        {
            // Returns an empty result without doing anything.
            return new CResult("_RemoveElementKindReference");
        }

        [Obsolete("Użycie referencji zostało wyłączone")]
        [ObsoleteFrom("12.0.32.0")]
        public static IResult GetElementKindReferencedApps(IIdentifier id, out List<string> apps)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resources.FElementKind__GetReferenceAppsToElementKind,
                        new CParamValidator("id", id));
            // apps stays null on every path; the locked block is empty.
            apps = null;
            if (!res.Success || !res.Check(FElementKind.Initialize()).Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Reads the whole element-kind table with the reserved read command. A failed read gives a
        /// null table.
        /// </summary>
        private static IResult _AllElementKinds(out DataSetStruct.ElementKindsDataTable dt)
        {
            dt = null;
            CResult res = new CResult(Resources.GettingAllElementKinds);
            dt = new DataSetStruct.ElementKindsDataTable();
            res.Add(DALFExec.ExecuteCmd(
                    DALMaker.MakeRequest(
                        "EVRIVIKReservedCommandRead", dt)));
            if (!res.Success)
                dt = null;
            return res;
        }

        /// <summary>
        /// Wraps the full read. Each row goes through InstanceFromRow, so listing all kinds also
        /// refreshes both id maps. The object cache is not used.
        /// </summary>
        public static IResult AllElementKinds(out IList<IElementKind> elementKinds)
        {
            elementKinds = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingAllElementKinds);
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsDataTable dt;
                    res.Append(_AllElementKinds(out dt));
                    if (res.Success)
                    {
                        elementKinds = new List<IElementKind>();
                        foreach (DataSetStruct.ElementKindsRow r in dt.Rows)
                            elementKinds.Add(InstanceFromRow(r));
                    }
                }
            }
            catch (Exception exc)
            {
                elementKinds = null;
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Table-returning form of the full read; it does no conversion and no map updates.
        /// </summary>
        public static IResult AllElementKinds(out DataSetStruct.ElementKindsDataTable dt)
        {
            dt = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingAllElementKinds);
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Append(_AllElementKinds(out dt));
                }
            }
            catch (Exception exc)
            {
                dt = null;
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Looks a kind up by shortcut. An id comes back only when exactly one row matches. Zero
        /// matches, or more than one, leave elementKindId null on a success result.
        /// </summary>
        private static IResult _ElementKindExists(string shortcut, out IIdentifier elementKindId)
        {
            elementKindId = null;
            CResult res = new CResult(Resources.CheckIfElementKindExists);
            DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
            res.Add(
                  DALFExec.ExecuteCmd(
                      DALMaker.MakeReadRequest(dt, 
                          new CCondition(dt.ShortcutColumn, shortcut))));
            if (res.Success)
            {
                // na pozycji indeksu = 0 powinna znajdować się ta jedyna taka wartość lub jej brak.
                if (dt.Rows.Count == 1)
                {
                    // uwaga - przed wykonaniem konwersji worto spraczować czy wiersz 
                    // jest typu dr - wykonuje operacje na schemacie
                    DataSetStruct.ElementKindsRow r = dt.Rows[0] as DataSetStruct.ElementKindsRow;
                    elementKindId = new CIdentifier(r.ElementKindId, r.Guid);
                }
            }
            return res;
        }

        /// <summary>
        /// exists is true only for exactly one matching row. A failed read leaves it false and the
        /// result failed.
        /// </summary>
        private static IResult _ElementKindExists(IIdentifier elementKindId, out bool exists)
        {
            exists = false;
            CResult res = new CResult(Resources.CheckIfElementKindExists);
            DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
            res.Add(DALFExec.ExecuteCmd(
					DALMaker.MakeReadRequest(dt, 
					DALMaker.MakeIdentifierCondition(elementKindId, dt.ElementKindIdColumn, dt.GuidColumn))));
            if (res.Success)
                exists = (dt.Rows.Count == 1);
			return res;
        }

        /// <summary>
        /// An empty shortcut fails validation. A success result with a null id means no single kind
        /// has the shortcut.
        /// </summary>
        public static IResult ElementKindExists(string shortcut, out IIdentifier elementKindId)
        {
                elementKindId = null;
                CResult res = EVRIVIKParamsValidator.Validate(Resources.CheckIfElementKindExists, 
                            new CParamValidator("shortcut", shortcut, null, string.Empty));
                if (!res.Success)
                    return res;
                res.Check(FElementKind.Initialize());
                if (!res.Success)
                    return res;
                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        res.Append(_ElementKindExists(shortcut, out elementKindId));
                    }
                }
                catch (Exception exc)
                {
                    res.Add(exc);
                }
            return res;
        }
    
        /// <summary>
        /// Existence is checked against the database directly; neither the object cache nor the id
        /// maps are read.
        /// </summary>
        public static IResult ElementKindExists(IIdentifier elementKindId, out bool exists)
        {
            exists = false;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.CheckIfElementKindExists,
                        new CParamValidator("elementKindId", elementKindId, null, CIdentifier.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Append(_ElementKindExists(elementKindId, out exists));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// The guid is wrapped in a guid-only identifier before the same database check.
        /// </summary>
        public static IResult ElementKindExistsByGuid(Guid elementKindId, out bool exists)
        {
            exists = false;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.CheckIfElementKindExists,
                        new CParamValidator("elementKindId", elementKindId, null, Guid.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Append(_ElementKindExists(new CIdentifier(elementKindId), out exists));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Requires a kind with a Shortcut and a Name, then saves it as an add or a modify under
        /// the state lock.
        /// </summary>
        public static IResult SaveElementKind(IElementKind iElementKind)
        {
            CResult res = EVRIVIKParamsValidator.Validate(Resources.SaveElementKind,
                        new CParamValidator("iElementKind", iElementKind));
            if (res.Error)
                return res;
            // res is replaced here; the first check ended only when it failed, so nothing from it
            // is lost.
            res = EVRIVIKParamsValidator.Validate(Resources.SaveElementKind,
                  new CParamValidator("iElementKind.Shortcut", iElementKind.Shortcut),
                  new CParamValidator("iElementKind.Name", iElementKind.Name));
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.SaveElementKind));
                return res;
            }
            res.Check(FElementKind.Initialize());
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.SaveElementKind, Resources.FELEMENTKIND_INITIALIZE));
                return res;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Set before the save, and it stays set whatever the outcome.
                    iElementKind.CompleteRead = true;
                    res.Add(_SaveElementKind(iElementKind));
                    if (res)
                        iElementKind.DataState = DataState.Added;
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.SaveElementKind));
            }
            return res;
        }

        /// <summary>
        /// Chooses between modify and add. The database is checked only when the kind has a
        /// non-null, non-Empty id. If a row exists it is modified; otherwise, including a new kind
        /// from NewElementKind, it is added.
        /// </summary>
        private static IResult _SaveElementKind(IElementKind iElementKind)
        {
            CResult res = CResult.New(Resources.SaveElementKind);
            try
            {
                // The whole check-and-write runs inside an ObjectWriteScope on the kind.
                using (new ObjectWriteScope(iElementKind))
                {
                    bool _exists = false;
                    if (iElementKind.Id != null && !iElementKind.Id.Equals(CIdentifier.Empty))
                    {
                        res.Check(_ElementKindExists(iElementKind.Id, out _exists));
                        // A failed existence check stops the save instead of falling through to
                        // add.
                        if (!res)
                            return res;
                    }
                    if (_exists)
                        res.Add(_ModifyElementKind(iElementKind));
                    else
                        res.Add(_AddElementKind(iElementKind));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }
        // usługa pobierania bieżącej wartości Id EK dla którego Guid jest AT (ale Id nieznane)
        static IResult _GetElementKind(IIdentifier id, out DataSetStruct.ElementKindsRow elementKindRow)
        {
            // Reads by int id and guid through MakeIdentifierCondition and takes the first row.
            // Its ids go into both maps. A missing row still gives a success result with an
            // ElementKindNotFoundWarning, so callers test HasWarnings before they read the row.
            elementKindRow = null;
            CResult res = new CResult(Resources.GettingElementKindById);
            DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
            res.Check(DALFExec.ExecuteCmd(
					DALMaker.MakeReadRequest(dt, 
					DALMaker.MakeIdentifierCondition(id, dt.ElementKindIdColumn, dt.GuidColumn))));
            if (res.Success)
            {
                if (dt.Rows.Count > 0)
                {
                    elementKindRow = dt.Rows[0] as DataSetStruct.ElementKindsRow;
                    SessionData.ElementKindIdsByGuid.Add(elementKindRow.Guid, new CIdentifier(elementKindRow.ElementKindId, elementKindRow.Guid));
                    SessionData.ElementKindIdsByInt.Add(elementKindRow.ElementKindId, new CIdentifier(elementKindRow.ElementKindId, elementKindRow.Guid));
                }
                else
                    res.Add(new ElementKindNotFoundWarning(id));
            }
            return res;
        }
        /// <summary>
        /// Wykonuje bezpośrtednie zapytanie do bazy danych o rodzaj elementu o zadanym
        /// skrócie.
        /// </summary>
        /// <param name="shortcut">Skrócony opis rodzaju elementu.</param>
        /// <param name="elementKindRow">Rekord (o ile istnieje) rodzaju elementu.</param>
        /// <returns>Rezultat operacji.</returns>
        static IResult _GetElementKindByShortcut(string shortcut, out DataSetStruct.ElementKindsRow elementKindRow)
        {
            // Reads by exact shortcut and takes the first row, adding its ids to both maps. No
            // match adds an ElementKindNotFoundWarning that names the shortcut.
            elementKindRow = null;
            CResult res = new CResult(Resources.GettingElementKindByShortcut);
            DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
            res.Add(DALFExec.ExecuteCmd(
					DALMaker.MakeReadRequest(dt, new CCondition(dt.ShortcutColumn, shortcut))));
            if (res.Success) 
            {
                if (dt.Rows.Count > 0)
                {
                    elementKindRow = dt.Rows[0] as DataSetStruct.ElementKindsRow;
                    SessionData.ElementKindIdsByGuid.Add(elementKindRow.Guid, new CIdentifier(elementKindRow.ElementKindId, elementKindRow.Guid));
                    SessionData.ElementKindIdsByInt.Add(elementKindRow.ElementKindId, new CIdentifier(elementKindRow.ElementKindId, elementKindRow.Guid));
                }
                else
                    res.Add(new ElementKindNotFoundWarning(
                            string.Format(Resources.ElementKindByShortcutNotFound, shortcut)));
            }
			return res;
        }

        /// <summary>
        /// Checks the object cache first. A hit returns the cached instance itself, and only kinds
        /// Initialize loaded can be there. A miss reads the database. A not-found warning leaves
        /// elementKind null on a success result.
        /// </summary>
        public static IResult GetElementKind(IIdentifier id, out IElementKind elementKind)
        {
            elementKind = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindId", id, null, CIdentifier.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (SessionData.Cache.TryGetValue(id, out elementKind))
                        return res;
					DataSetStruct.ElementKindsRow r;
                    res.Append(_GetElementKind(id, out r));
					// A not-found answer still counts as success, so the warning is what keeps a
					// null row away from InstanceFromRow.
					if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
						elementKind = InstanceFromRow(r);
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// The guid is wrapped in a guid-only identifier for both the cache lookup and the database
        /// read.
        /// </summary>
        public static IResult GetElementKindByGuid(Guid id, out IElementKind elementKind)
        {
            elementKind = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindId", id, null, CIdentifier.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (SessionData.Cache.TryGetValue(new CIdentifier(id), out elementKind))
                        return res;
                    DataSetStruct.ElementKindsRow r;
                    res.Append(_GetElementKind(new CIdentifier(id), out r));
                    if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                        elementKind = InstanceFromRow(r);
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Returns the raw row and skips the object cache, so it always reads the database.
        /// </summary>
        public static IResult GetElementKind(IIdentifier id, out DataSetStruct.ElementKindsRow elementKindRow)
        {
            elementKindRow = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindId", id, null, CIdentifier.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Append(_GetElementKind(id, out elementKindRow));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        // pobiera rodzaj elementu jako obiekt identyfikowalny - na potrzeby kryteriów
        static IResult _GetElementKind(IIdentifier id, out IIdentifiable ek)
        {
            IElementKind elementKind;
            IResult res = GetElementKind(id, out elementKind);
            ek = elementKind;
            return res;
        }

        /// <summary>
        /// Reads the row by shortcut and returns its int id and guid. A not-found warning leaves
        /// the id null.
        /// </summary>
        public static IResult GetElementKindIdByShortcut(string shortcut, out IIdentifier elementKindId)
        {
            elementKindId = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindByShortcut,
                        new CParamValidator("shortcut", shortcut, null, string.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try 
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					DataSetStruct.ElementKindsRow row;
                    res.Append(_GetElementKindByShortcut(shortcut, out row));
					// The warning test keeps the id null when no kind has the shortcut.
					if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
						elementKindId = new CIdentifier(row.ElementKindId, row.Guid);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        /// <summary>
        /// Pobiera rodzaj elementu o podanym skrócie.
        /// </summary>
        /// <param name="shortcut">Skrócony opis rodzaju elementu.</param>
        /// <param name="elementkind">Rodzaj elementu, o ile istnieje.</param>
        /// <returns>Rezultat operacji.</returns>
        public static IResult GetElementKindByShortcut(string shortcut, out IElementKind elementkind)
        {
            elementkind = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindByShortcut,
                        new CParamValidator("shortcut", shortcut, null, String.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try 
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					DataSetStruct.ElementKindsRow row;
                    res.Append(_GetElementKindByShortcut(shortcut, out row));
					// Converting the row also puts its ids in both maps.
					if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
						elementkind = InstanceFromRow(row);
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }

        /// <summary>
        /// Row-returning form; the row is null when the shortcut matched nothing.
        /// </summary>
        public static IResult GetElementKindByShortcut(string shortcut, out DataSetStruct.ElementKindsRow elementKindRow)
        {
            elementKindRow = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindByShortcut,
                        new CParamValidator("shortcut", shortcut, null, String.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Append(_GetElementKindByShortcut(shortcut, out elementKindRow));
                }
            }
            catch (Exception ex)
            {
                res.Add(ex);
            }
            return res;
        }
        /// <summary>
        /// Pobiera rodzaj elementu na podstawie jego globalnego identyfikatora poprzez porównanie wartości.
        /// </summary>
        /// <param name="id">Szukany rodzaj elementu.</param>
        /// <param name="elementKindRow">Rekord rodzaju elementu. Równa pustej referencji w wypadku, gdy nie znaleziono szukanego rodzaju elementu.</param>
        /// <returns>Rezultat operacji.</returns>
        public static IResult GetElementKindByGuid(Guid id, out DataSetStruct.ElementKindsRow elementKindRow)
        {
            // Reads the database directly; the object cache is not consulted.
            elementKindRow = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindGuidId", id, null, Guid.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Append(
                        _GetElementKind(new CIdentifier(id), out elementKindRow));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Value loader for the guid map. It returns an identifier with the int id filled in, or
        /// null when the database has no such kind. It calls Initialize, which returns early when
        /// it is reached during initialization, and it does not take the state lock.
        /// </summary>
        static IResult _GetElementKindIdByGuid(Guid guid, out IIdentifier id)
        {
            id = new CIdentifier(guid);
	        DataSetStruct.ElementKindsRow elementKindRow = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindGuidId", guid, null, Guid.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                // Reads by the guid-only identifier created above. On success its IntId is filled
                // from the row.
                res.Append(_GetElementKind(id, out elementKindRow));
                if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                    id.IntId = elementKindRow.ElementKindId;
                else
                    id = null;
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Value loader for the int map. It fills the guid from the database, and returns null when
        /// no kind has that int id.
        /// </summary>
        static IResult _GetElementKindIdByInt(int intId, out IIdentifier id)
        {
            id = new CIdentifier(intId, Guid.Empty);
            DataSetStruct.ElementKindsRow elementKindRow = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindIntId", intId, null, Guid.Empty));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                res.Append(_GetElementKind(id, out elementKindRow));
                if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                    id.GuidId = elementKindRow.Guid;
                else
                    id = null;
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Resolves the guid for an int id. The int map is read first, and a null answer falls back
        /// to a direct read. For example, id 12 that is already in the map returns its guid without
        /// a query.
        /// </summary>
        public static IResult GetElementKindGuidById(int elementKindId, out Guid elementKindGuid)
        {
            elementKindGuid = Guid.Empty;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingElementKindById,
                        new CParamValidator("elementKindId", elementKindId, -1));
            if (!res.Success)
                return res;
            res.Check(FElementKind.Initialize());
            if (!res.Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IIdentifier id = SessionData.ElementKindIdsByInt.Get(elementKindId);
                    if (id != null)
                    {
                        elementKindGuid = id.GuidId;
                        return res;
                    }
                    DataSetStruct.ElementKindsRow r;
                    res.Append(_GetElementKind(new CIdentifier(elementKindId, Guid.Empty), out r));
                    if (res.Success && !res.HasWarnings(true, typeof(ElementKindNotFoundWarning)))
                        elementKindGuid = r.Guid;
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Wykonuje bezpośrednie zapytanie na bazie o pobranie wszystkich
        /// rodzajów elementu (rekordy tabeli ELEMENTKINDS).
        /// </summary>
        /// <param name="elementkinds">Lista wszystkich rodzajów elementów.</param>
        /// <returns>Rezultat operacji.</returns>
        static IResult _GetAllElementKinds(out DREnumerable<CElementKind> elementkinds)
        {
            // Runs a distinct read of the element-kind table and wraps the live data reader in a
            // DREnumerable. Rows are read only as the caller enumerates, and the caller must
            // dispose the enumerable.
            elementkinds = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingAllElementKinds);
            if (res.Error)
                return res;
            IDALResult dalRes = DALFExec.ExecuteCmd(new CDALRequest(new DataSetStruct.ElementKindsDataTable(),
                                            ResultSetModifiers.Distinct, new IOrderedCol[0]));
            if (dalRes.Success)
                elementkinds = new DREnumerable<CElementKind>(dalRes.DataReader);
            else
                elementkinds = null;
            res.Check(dalRes);
            return res;
        }

        /// <summary>
        /// Pobiera wszystkie rodzaje elementów zdefiniowane w firmie.
        /// </summary>
        /// <returns>Rezultat operacji.</returns>
        public static IResult GetAllElementKinds(out DREnumerable<CElementKind> elementkinds)
        {
            elementkinds = null;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.GettingAllElementKinds);
            if (res.Error)
                return res;
            res.Add(FElementKind.Initialize());
            if (res.Error)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    res.Check(_GetAllElementKinds(out elementkinds));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Returns kinds whose Owner is one of the given owners, using an In condition. Passing -1
        /// as the row limit means no limit, because _GetElementKindsReader applies a limit only
        /// when it is above zero.
        /// </summary>
        public static IResult GetElementKindsByOwner(List<string> owners,
                                                     out DREnumerable<CElementKind> elementkinds)
        {
            elementkinds = null;
            CResult res = EVRIVIKParamsValidator.Validate("Odczyt rodzajó elementów które mają określonego właściciela",
                        new CParamValidator("owners", owners));
            if (res.Error)
                return res;
            // The count goes through its own validator after the list itself has been checked for
            // null.
            res = EVRIVIKParamsValidator.Validate("Odczyt rodzajó elementów które mają określonego właściciela",
                  new CParamValidator("owners.Count", owners.Count));
            if (res.Error)
                return res;
            res.Add(Initialize());
            if (res.Error)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();
                    res.Check(_GetElementKinds(out elementkinds, -1, null, null,
                          new ICondition[] { new CCondition(dt.OwnerColumn, SSOperationType.In, owners.ToArray()) },
                          null));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Returns kinds of one type that also meet the given conditions. With conditions, the
        /// query is the type test plus one nested And group, so "type = 3" and two conditions
        /// become type = 3 AND (c1 AND c2). With no conditions, only the type test is used.
        /// </summary>
        public static IResult GetElementKinds(
                              IEnumerable<ICondition> conditions,
                              ElementKindType elementType,
                              out DREnumerable<CElementKind> elementkinds)
        {
            elementkinds = null;
            CResult res = EVRIVIKParamsValidator.Validate("Pobiera rodzaje elementów określonego typu spełniające określone warunki",
                        new CParamValidator("conditions", conditions));
            if (res.Error)
                return res;
            res.Add(Initialize());
            if (res.Error)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();

                    res.Check(_GetElementKinds(out elementkinds, -1, null, null, 
                            conditions.Any() ?
                                new ICondition[] {
                                    new CCondition(dt.ElementTypeColumn, (int)elementType),
                                    new CCondition(SSLogic.And, conditions.ToArray()) }
                                :
                                new ICondition[] {
                                    new CCondition(dt.ElementTypeColumn, (int)elementType) },
                            null));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Passes the caller's conditions on as they are, with no limit on rows.
        /// </summary>
        public static IResult GetElementKinds(IEnumerable<ICondition> conditions,
                                       out DREnumerable<CElementKind> elementkinds)
        {
            elementkinds = null;
            CResult res = EVRIVIKParamsValidator.Validate("Odczyt rodzajów elementów spełniających określone warunki",
                        new CParamValidator("conditions", conditions));
            if (res.Error)
                return res;
            res.Add(Initialize());
            if (res.Error)
                return res;
            try 
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsDataTable dt = new DataSetStruct.ElementKindsDataTable();

                    res.Check(_GetElementKinds(out elementkinds, -1, null, null, conditions, null));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Wraps the reader from _GetElementKindsReader in a DREnumerable. The enumerable stays
        /// null when the read fails.
        /// </summary>
        private static IResult _GetElementKinds(out DREnumerable<CElementKind> elementKinds,
                                        int maxRowsCount,
                                        IEnumerable<IResultColumn> xtraResultColumns, 
                                        IEnumerable<IJoinCriteria> xtraJoins,
                                        IEnumerable<ICondition> xtraConditions, 
                                        IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            elementKinds = null;
            DALDataReader dataReader = null;
            IResult res = _GetElementKindsReader(
                out dataReader, 
                maxRowsCount,
                xtraResultColumns,
                xtraJoins,
                xtraConditions,
                xtraOrderedCols);
            if (res.Success)
                elementKinds = new DREnumerable<CElementKind>(dataReader);
            return res;
        }

        /// <summary>
        /// Builds one distinct read of the element-kind table, with optional extra columns, joins,
        /// conditions and orderings re-bound to a fresh DataSetStruct. An extra result column
        /// without an alias gets "Table_Column", so Elements.Title becomes "Elements_Title".
        /// maxRowsCount limits rows only when positive: Initialize passes 200, while -1 reads every
        /// row.
        /// </summary>
        private static IResult _GetElementKindsReader(out DALDataReader dataReader,
                                        int maxRowsCount,
                                        IEnumerable<IResultColumn> xtraResultColumns, 
                                        IEnumerable<IJoinCriteria> xtraJoins,
                                        IEnumerable<ICondition> xtraConditions, 
                                        IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            dataReader = null;
            CResult res = new CResult("_GetElementKindsReader");
            DataSetStruct dsKinds = new DataSetStruct();
            // The base result columns are every column of the element-kind table. Extra columns
            // are added after them.
            List<IResultColumn> resultCols = CDALRequest.GetResCols(new object[] { dsKinds.ElementKinds });
            ICondition[] conds = null;
            IJoinCriteria[] joins = null;
            IOrderedCol[] oCols = null;
            if (xtraResultColumns != null)
            {
                foreach (IResultColumn rc in xtraResultColumns)
                    if (rc.Alias == string.Empty)
                        rc.Alias = rc.Table.TableName + "_" + rc.Column.ColumnName;
                IResultColumn[] refed;
                DALMaker.ReferResultColumns(dsKinds, xtraResultColumns, out refed);
                resultCols.AddRange(refed);
            }
            if (xtraConditions != null)
                DALMaker.ReferConditionsColumns(dsKinds, xtraConditions, out conds);
            if (xtraJoins != null)
                DALMaker.ReferJoins(dsKinds, xtraJoins, out joins);
            if (xtraOrderedCols != null)
                DALMaker.ReferOrderColumns(dsKinds, xtraOrderedCols, out oCols);
            List<IJoinCriteria> joinsList = new List<IJoinCriteria>();
            if (joins != null)
                joinsList.AddRange(joins);
            CDALRequest command = new CDALRequest(
                                      dsKinds.ElementKinds, dsKinds, resultCols, joinsList.ToArray(), 
                                      conds, oCols, null, null, ResultSetModifiers.Distinct);
            if (maxRowsCount > 0)
                command.RowsToRetrieve = maxRowsCount;
            // On success the caller receives the open data reader and becomes responsible for it.
            IDALResult dalRes = DALFExec.ExecuteCmd(command);
            res.Check(dalRes);
            if (res.Success)
                dataReader = dalRes.DataReader;
            return res;
        }

        /// <summary>
        /// b is set to true for every kind; the result is only that of Initialize.
        /// </summary>
        public static IResult ValidateElementKind(IElementKind ek, out bool b)
        {
            b = true;
            return FElementKind.Initialize();
        }

        /// <summary>
        /// Returns an unsaved CElementKind marked Added. Its id is left as the constructor sets it,
        /// which is what sends its first save down the add path.
        /// </summary>
        public static IResult NewElementKind(out IElementKind ek)
        {
            ek = null;
            CResult res = new CResult("FElementKind.NewElementKind");
            res.Add(FElementKind.Initialize());
            if (res.Error)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    ek = new CElementKind();
                    ek.DataState = DataState.Added;
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }
        // #replication helpers
        private static IResult MakeFromRow(DataRow row, out IElementKind ek)
        {
            ek = InstanceFromRow((DataSetStruct.ElementKindsRow)row);
            return new CResult("");
        }

        /// <summary>
        /// A kind is replicated only when its Replicated flag is set. The target and row state are
        /// not looked at.
        /// </summary>
        private static IResult ShouldSaveReplicated(IElementKind obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldReplicate)
        {
            shouldReplicate = obj.Replicated;
            return new CResult("");
        }

        /// <summary>
        /// A null master or slave gives equal false with a success result. Otherwise equality is
        /// CompareTo returning zero.
        /// </summary>
        private static IResult CompareForReplication(IElementKind objMaster, IElementKind objSlave, out bool equal)
        {
            equal = false;
            CResult res = new CResult("FElementKind.CompareForReplication");
            if ((objMaster == null) || (objSlave == null))
                return res;
            equal = (objMaster.CompareTo(objSlave) == 0);
            return res;
        }

        /// <summary>
        /// Procedura synchronizacji rodzajów elementów z wersji Master
        /// do wersji Slave.
        /// </summary>
        /// <param name="execInfo">Pozwala wpiąć procedure w ogólny proces synchronizacji danych</param>
        /// <returns>Wynik operacji</returns>
        public static IResult ReplicateEx(out IReplicationExecuteInfo execInfo)
        {
            // Builds one replication step keyed on the Guid column, wired to this class's new,
            // make-from-row, get, save, remove, compare and should-save callbacks, its join
            // settings and its describer. Initialize is queued to run before replication on both
            // master and slave, so both sides have their caches loaded.
            CResult res = new CResult(Resources.FElementKind_ReplicateEx);
            execInfo = null;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    ReplicationExecuteInfo _execInfo = new ReplicationExecuteInfo(
                        new ReplicationStep<IElementKind, DataSetStruct.ElementKindsDataTable>(
                            new DataSetStruct.ElementKindsDataTable().GuidColumn,
                            NewElementKind,
                            MakeFromRow,
                            GetElementKind,
                            SaveElementKind,
                            RemoveElementKind,
                            CompareForReplication,
                            ShouldSaveReplicated,
                            null,
                            LeftOuterJoinSettings,
                            LeftOuterJoinSettingsWithoutHistory,
                            DescribeElementKind
                        ));
                    _execInfo.AddToExecute(ReplicationPhase.Before, ReplicationTarget.Master, Initialize);
                    _execInfo.AddToExecute(ReplicationPhase.Before, ReplicationTarget.Slave, Initialize);
                    execInfo = _execInfo;
                }
            }
            catch (Exception e)
            {
                res.Add(e);
            }
            return res;
        }
        /// <summary>
        /// Builds a left outer join between the element-kind history table and the dictionaries
        /// history table on their Guid columns, plus a condition that the dictionary guid IS NULL.
        /// The result selects kinds with no dictionary row of the same guid. If the kind history
        /// schema is missing, both lists stay null.
        /// </summary>
        public static IResult LeftOuterJoinSettings(
               out List<CJoinCriteria> LeftOuterJoinCriteria,
               out List<CCondition> LeftOuterJoinCriteriaConditions)
        {
            CResult res = new CResult(Resources.LeftOuterJoinSettings);
            LeftOuterJoinCriteria = null;
            LeftOuterJoinCriteriaConditions = null;
            res.Check(FElementKind.Initialize());
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR,
                            Resources.LeftOuterJoinSettings, Resources.FELEMENTS_INITIALIZE));
                return res;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsDataTable ekTable = new DataSetStruct.ElementKindsDataTable();

                    //obsługa BhA
                    System.Data.DataTable ekDataTableHistory = null;
                    DataSetStruct.DictionariesDataTable dDataTable = new DataSetStruct.DictionariesDataTable();

                    //obsługa BhA
                    System.Data.DataTable dDataTableHistory = null;

                    // History schemas come from FDataHistory. Only a missing kind history table
                    // stops the method here.
                    res.Check(FDataHistory.GetHistoryTableSchema(ekTable, out ekDataTableHistory));
                    res.Check(FDataHistory.GetHistoryTableSchema(dDataTable, out dDataTableHistory));
                    if (res.Error || ekDataTableHistory == null)
                        return res;

                    LeftOuterJoinCriteria = new List<CJoinCriteria>();
                    LeftOuterJoinCriteria.Add(new CJoinCriteria(
                                              ekDataTableHistory.Columns[ekTable.GuidColumn.ColumnName],
                                              dDataTableHistory.Columns[dDataTable.GuidColumn.ColumnName],
                                              SSJoinType.LeftOuter));

                    LeftOuterJoinCriteriaConditions = new List<CCondition>();
                    LeftOuterJoinCriteriaConditions.Add(new CCondition(
                                                        dDataTableHistory.Columns[dDataTable.GuidColumn.ColumnName],
                                                        SSOperationType.IsNull, DBNull.Value));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.LeftOuterJoinSettings));
            }
            return res;
        }

        /// <summary>
        /// Same join and IS NULL condition as LeftOuterJoinSettings, on the plain tables instead of
        /// their history tables.
        /// </summary>
        public static IResult LeftOuterJoinSettingsWithoutHistory(
               out List<CJoinCriteria> LeftOuterJoinCriteria,
               out List<CCondition> LeftOuterJoinCriteriaConditions)
        {
            CResult res = new CResult(Resources.LeftOuterJoinSettings);
            LeftOuterJoinCriteria = null;
            LeftOuterJoinCriteriaConditions = null;
            res.Check(FElementKind.Initialize());
            if (res.Error)
            {
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR,
                            Resources.LeftOuterJoinSettings, Resources.FELEMENTS_INITIALIZE));
                return res;
            }
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetStruct.ElementKindsDataTable ekTable = new DataSetStruct.ElementKindsDataTable();
                    DataSetStruct.DictionariesDataTable dDataTable = new DataSetStruct.DictionariesDataTable();

                    LeftOuterJoinCriteria = new List<CJoinCriteria>();
                    LeftOuterJoinCriteria.Add(new CJoinCriteria(
                                              ekTable.Columns[ekTable.GuidColumn.ColumnName],
                                              dDataTable.Columns[dDataTable.GuidColumn.ColumnName],
                                              SSJoinType.LeftOuter));

                    LeftOuterJoinCriteriaConditions = new List<CCondition>();
                    LeftOuterJoinCriteriaConditions.Add(new CCondition(
                                                        dDataTable.GuidColumn,
                                                        SSOperationType.IsNull, DBNull.Value));
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
                res.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.LeftOuterJoinSettings));
            }
            return res;
        }

        /// <summary>
        /// Non-kinds give an empty string. A kind gives its shortcut and id, with the exception
        /// message appended when one is passed.
        /// </summary>
        public static string DescribeElementKind(object obj, Exception exc)
        {
            IElementKind ek = obj as IElementKind;
            if (ek == null)
                return string.Empty;
            if (exc != null)
                return string.Format("Rodzaj elementu (Skrót: {0}; {1}) nie został zapisany z powodu wyjątku: {2}", ek.Shortcut, ek.Id, exc.Message);
            else
                return string.Format("Rodzaj elementu (Skrót: {0}; {1})", ek.Shortcut, ek.Id);
        }

        /// <summary>
        /// Builds and installs the TDPP table: an identity column, an element-kind id, the
        /// element id, a guid, and a copy of the base table's key. It adds foreign keys to the base
        /// table and to Elements (cascade delete) and returns the installed schema.
        /// </summary>
        static IResult CreateSETable(string baseTableName, out string tableSchema)
        {
          // The out schema is set only after both the table and its relations are installed.
          tableSchema = null;
          CResult res = new CResult(EVRIVIKUtility.FormatString(Resources.CreatingBaseTable, baseTableName));
          res.Add(baseTableName);
          // Skonstruuj tabele posredniczaca (base)
          DataTable table = new DataTable(Resources.BASE_TABLENAME_PREFIX + baseTableName);
          DataSet databaseDataset = new DataSet();
          databaseDataset.Tables.Add(table);
          DataTable baseDataTable = null;
          // A base table that is not registered adds DALEntityNotRegisteredException after the
          // lookup's own failure.
          res.Add(DALFRegistration.GetRegisteredEntity(baseTableName, out baseDataTable));
          if (!res.Success)
          {
            res.Add(new DALEntityNotRegisteredException(baseTableName));
            return res;
          }
          baseDataTable = baseDataTable.Clone();//tworzymy kopi, bo nie chcemy ingerowac bezposrednio w tabele @ref Structs.DataSetStruct_@.
          // sprostowanie: nie wychodząc poza "strukrury" tljko opisujemy tabele w bazie.
          databaseDataset.Tables.Add(baseDataTable);
          // The Elements clone is added to the same DataSet because a DataRelation needs both of
          // its tables in one DataSet.
          DataTable elementsTable = Structs.srcDS.Elements.Clone();
          databaseDataset.Tables.Add(elementsTable);

          try
          {
            // Auto-increment identity column starting at 1, non-null and unique.
            DataColumn id = new DataColumn(Resources.BASE_TABLE_COLUMN_ID, typeof(int), null, MappingType.Element);
            id.AllowDBNull = false;
            id.AutoIncrementSeed = 1;
            id.AutoIncrement = true;
            id.Unique = true;
            table.Columns.Add(id);

            DataColumn elementKind = new DataColumn(Resources.BASE_TABLE_COLUMN_EKID, typeof(int));
            // The element-kind column is not unique, so the table can hold one row per linked element.
            elementKind.Unique = false;
            elementKind.AllowDBNull = false;
            table.Columns.Add(elementKind);

            DataColumn element = new DataColumn(Resources.BASE_TABLE_COLUMN_ELEMENTID, typeof(int));
            table.Columns.Add(element);

            DataColumn guid = new DataColumn(Resources.BASE_TABLE_COLUMN_GUID, typeof(Guid));
            table.Columns.Add(guid);

            List<DataColumn> copiedPk = new List<DataColumn>();
            List<DataColumn> baseTbPk = new List<DataColumn>();

            // The base table's primary-key columns are copied with the same names and types. These
            // are the columns MakeTDPP fills from the client row by name.
            if (baseDataTable.PrimaryKey.Length > 0)
            {
              foreach (DataColumn basePkCol in baseDataTable.PrimaryKey)
              {
                DataColumn copiedId = new DataColumn(basePkCol.ColumnName, basePkCol.DataType);
                table.Columns.Add(copiedId);
                copiedPk.Add(copiedId);
                baseTbPk.Add(basePkCol);
              }
            }
            else
            {
              // Without a primary key, the first Unique column stands in for it. A table with
              // neither gives ElementKindBaseTableFormatInvalidException, and nothing is
              // installed.
              bool pkFound = false;
              foreach (DataColumn col in baseDataTable.Columns)
              {
                if (col.Unique)
                {
                  DataColumn copiedId = new DataColumn(col.ColumnName,col.DataType);
                  copiedPk.Add(copiedId);
                  table.Columns.Add(copiedId);
                  baseTbPk.Add(col);
                  pkFound = true;
                  break;
                }
              }
              if (!pkFound)
              {
                res.Add(new ElementKindBaseTableFormatInvalidException());
              }
            }
            if (res.Success)
            {
              // The copied key columns become the TDPP primary key, and the first relation ties
              // them to the base table's key.
              table.PrimaryKey = copiedPk.ToArray();
              DataRelation parentTable = new DataRelation(
                EVRIVIKUtility.FormatString("FK_{0}_{1}", table.TableName, baseTableName), // Relation name
                baseTbPk.ToArray(),                           // Parent kolumns
                copiedPk.ToArray(),                           // Child kolumns
                true);                                // CreateConstraints
              table.ParentRelations.Add(parentTable);

              parentTable = new DataRelation(
                EVRIVIKUtility.FormatString("FK_{0}_{1}", table.TableName, elementsTable.TableName), // Relation name
                elementsTable.Columns[Structs.Elem.Id.ColumnName],// Parent kolumns
                table.Columns[Resources.BASE_TABLE_COLUMN_ELEMENTID],// Child kolumns
                true);                                // CreateConstraints
              table.ParentRelations.Add(parentTable);
              // Cascade is set only on the Elements relation, so deleting an element deletes its
              // link rows. The base-table relation keeps its default rule.
              parentTable.ChildKeyConstraint.DeleteRule = Rule.Cascade;
            
              // The table is installed first and the relations second, since they refer to it.
              // Either failure leaves tableSchema null.
              res.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandInstallTable", table)));
              if (res.Success)
              {
                res.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandInstallRelations", table)));
                if (res.Success)
                {
                  using (StringWriter st = new StringWriter())
                  {
                    // The schema is written without the related tables, which differs from the
                    // schemas generated in _AddElementKind.
                    table.WriteXmlSchema(st);
                    tableSchema = st.ToString();
                  }
                }
              }
            }
          }
          catch (Exception exc)
          {
            res.Add(exc);
          }
          return res;
        }

        /// <summary>
        /// Uninstalls the TDPP table for a base table. An empty name fails validation and drops
        /// nothing.
        /// </summary>
        static IResult DropSETable(string baseTableName)
        {
          CResult res = EVRIVIKParamsValidator.Validate(Resources.DropTDPP,
                        new CParamValidator("baseTableName", baseTableName, null, string.Empty));
          if (!res.Success)
            return res;
          try
          {
            res.Add(DALFExec.ExecuteCmd("EVRIVIKReservedCommandUninstallTable", new DataTable("TDPP_" + baseTableName)));
          }
          catch (Exception exc)
          {
            res.Add(exc);
          }
          return res;
        }

		#endregion
		#region Public services

        /// <summary>
        /// Compares two kinds field by field: table names and schemas, context key, base relation,
        /// type, id, name, owner, replication flag, set definition and shortcut. Handlers are not
        /// compared. The same reference is equal at once. A null context key, id or set definition
        /// matches only another null.
        /// </summary>
        public static IResult CompareElementKinds(IElementKind ek1, IElementKind ek2, out bool result)
        {
            result = false;
            CResult res = EVRIVIKParamsValidator.Validate(Resources.FElementKind_CompareElementKinds,
                        new CParamValidator("ek1", ek1),
                        new CParamValidator("ek2", ek2));
            if (res.Error)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (object.ReferenceEquals(ek1, ek2))
                        result = true;
                    else
                        if (EVRIVIKUtility.SafeCompare(ek1.BaseTableName, ek2.BaseTableName) == 0 &&
                            EVRIVIKUtility.SafeCompare(ek1.BaseTableSchema, ek2.BaseTableSchema) == 0 &&
                            ((ek1.ChangesNotification == null && ek2.ChangesNotification == null) ||
                             (ek1.ChangesNotification != null && (ek1.ChangesNotification.CompareTo(ek2.ChangesNotification) == 0))) &&
                            ek1.ElementsBaseRelation.CompareTo(ek2.ElementsBaseRelation) == 0 &&
                            ek1.ElementType.CompareTo(ek2.ElementType) == 0 &&
                            ((ek1.Id == null && ek2.Id == null) ||
                             (ek1.Id != null && (ek1.Id.CompareTo(ek2.Id) == 0))) &&
                            EVRIVIKUtility.SafeCompare(ek1.Name, ek2.Name) == 0 &&
                            EVRIVIKUtility.SafeCompare(ek1.Owner, ek2.Owner) == 0 &&
                            EVRIVIKUtility.SafeCompare(ek1.RelationTableName, ek2.RelationTableName) == 0 &&
                            EVRIVIKUtility.SafeCompare(ek1.RelationTableSchema, ek2.RelationTableSchema) == 0 &&
                            ek1.Replicated == ek2.Replicated &&
                            ((ek1.SetDefinitionId == null && ek2.SetDefinitionId == null) ||
                             (ek1.SetDefinitionId != null
                              && (ek1.SetDefinitionId.CompareTo(ek2.SetDefinitionId) == 0))) &&
                            EVRIVIKUtility.SafeCompare(ek1.Shortcut, ek2.Shortcut) == 0)
                            result = true;
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Criterion field names are the column names of the element-kind table, so the name is
        /// returned unchanged.
        /// </summary>
        public static IResult GetTableColumnNameForObjectField(string fieldName, out string columnName)
        {
          columnName = string.Empty;
          CResult res = CResult.New("FElementKind.GetTableColumnNameForObjectField");
          try
          {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
              // W tablicy rodzajów składni nazwy pół nie różnią się od tych które spotkamy
              // bezpośrednio w bazie
              columnName = fieldName;
            }
          }
          catch (Exception exc)
          {
            res.Add(exc);
          }
          return res;
        }

        /// <summary>
        /// Turns one criterion into a DAL condition on the element-kind table. "Id.GuidId" is
        /// renamed to "Guid" first, and the name is split at its first dot. No name with withNested
        /// set gives a group whose inner criteria are translated recursively. One part gives a
        /// column condition if the table has that column. Two parts, such as "Id.IntId", give no
        /// condition, and a DALException is recorded.
        /// </summary>
        public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, DataSetStruct.ElementKindsDataTable table, bool withNested)
        {
          dalCondition = null;
          CResult res = EVRIVIKParamsValidator.Validate("FElementKind.TranslateConditions",
            new CParamValidator("critCondition", critCondition),
            new CParamValidator("table", table));
          if (!res.Success)
            return res;
          try
          {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
              string fields = string.Empty;
              if (critCondition.FieldName != null)
                fields = critCondition.FieldName;
              if (fields == "Id.GuidId")
                fields = "Guid";
              string[] names = fields.Split(new string[] { "." }, 2, StringSplitOptions.RemoveEmptyEntries);
              switch (names.Length)
              {
                case 0:
                  // An empty field name with nested criteria becomes a logic-only condition
                  // holding each translated child. The first child that fails stops the whole
                  // translation.
                  if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
                  {
                    dalCondition = new CCondition(critCondition.Logic);
                    foreach (CriterionCondition innerCrit in critCondition.Conditions)
                    {
                      CCondition innerCond;
                      if (!res.Check(TranslateCondition(innerCrit, out innerCond, table, true)))
                        return res;
                      dalCondition.Conditions.Add(innerCond);
                    }
                  }
                  break;
                case 1:
                  string realFieldName;
                  if (!res.Check(FElementKind.GetTableColumnNameForObjectField(names[0], out realFieldName)))
                    return res;
                  // A name that is not a column leaves dalCondition null, which is reported as a
                  // DALException below.
                  if (table.Columns.Contains(realFieldName))
                  {
                    DataColumn dataColumn = table.Columns[realFieldName];
                    dalCondition = new CCondition(critCondition.Logic, dataColumn, critCondition.DALOperator, critCondition.DALValue);
                  }
                  break;
                case 2:
                  break;
              }
              if (dalCondition == null)
              {
                if (critCondition.FieldName != null)
                  res.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
                else
                  res.Add(new DALException("Nie udało się utworzyć warunku DAL"));
              }
            }
          }
          catch (Exception exc)
          {
            res.Add(exc);
          }
          return res;
        }

        /// <summary>
        /// Fills an existing kind object from the current reader row and records its ids in both
        /// maps. A reader without the ElementKindId column leaves the kind untouched and returns
        /// success. Nullable columns get the same defaults as InstanceFromRow.
        /// </summary>
        public static IResult ReadElementKind(DALDataReader dr, Dictionary<string, string> columns,
                       IElementKind elementKind, ElementKindType type)
		{
			CResult res = new CResult("FElementkind_ReadElementKind");
			if (!res.Check(Initialize()).Success)
				return res;
			try
			{
				DataSetStruct.ElementKindsDataTable ekTable = new DataSetStruct.ElementKindsDataTable();
				if (!dr.Contains(ekTable.ElementKindIdColumn.ColumnName))
					return res;

				int id = dr.GetInt32(ekTable.ElementKindIdColumn.ColumnName);
				Guid guid = dr.GetGuid(ekTable.GuidColumn.ColumnName);
				elementKind.Id = new CIdentifier(id, guid);
                CIdentifier tmp = new CIdentifier(id, guid);
				// One identifier instance is shared by both map entries.
				FElementKind.ElementKindIdsByGuid.Add(guid, tmp);
				FElementKind.ElementKindIdsByInt.Add(id, tmp);
				elementKind.Shortcut = dr.GetString(ekTable.ShortcutColumn.ColumnName);
				elementKind.Name = dr.GetString(ekTable.NameColumn.ColumnName);
				elementKind.Owner = dr.GetString(ekTable.OwnerColumn.ColumnName);
				type = (ElementKindType)dr.GetInt32(ekTable.ElementTypeColumn.ColumnName);
				elementKind.Replicated = dr.GetBoolean(ekTable.ReplicatedColumn.ColumnName);
				elementKind.SetDefinitionId = dr.IsDBNull(ekTable.SetDefIdColumn.ColumnName)
                                          ? CIdentifier.Empty
			    						  : new CIdentifier(dr.GetInt32(ekTable.SetDefIdColumn.ColumnName), Guid.Empty);
				elementKind.ChangesNotification = dr.IsDBNull(ekTable.ChangesNotifCtxNameColumn.ColumnName) || dr.IsDBNull(ekTable.ChangesNotifCtxKeyColumn.ColumnName) ?
                                                      null :
			    									new CContextKey(dr.GetString(ekTable.ChangesNotifCtxNameColumn.ColumnName), dr.GetString(ekTable.ChangesNotifCtxKeyColumn.ColumnName));
				elementKind.BaseTableName = dr.IsDBNull(ekTable.BaseTableNameColumn.ColumnName) ? string.Empty : dr.GetString(ekTable.BaseTableNameColumn.ColumnName);
				elementKind.BaseTableSchema = dr.IsDBNull(ekTable.BaseTableXSDSchemaColumn.ColumnName) ? string.Empty : dr.GetString(ekTable.BaseTableXSDSchemaColumn.ColumnName);
				elementKind.RelationTableName = dr.IsDBNull(ekTable.RelationTableNameColumn.ColumnName) ? string.Empty : dr.GetString(ekTable.RelationTableNameColumn.ColumnName);
				elementKind.RelationTableSchema = dr.IsDBNull(ekTable.RelationTableXSDSchemaColumn.ColumnName) ? string.Empty : dr.GetString(ekTable.RelationTableXSDSchemaColumn.ColumnName);
				elementKind.ElementsBaseRelation = (StructElementsBaseRelation)dr.GetInt32(ekTable.ElementBaseRelationColumn.ColumnName);
			    elementKind.InfoHandler = dr.IsDBNull(ekTable.InfoHandlerColumn.ColumnName)
                                          ? null
			                              : (ObjectInfoHandler)String2Handler(dr.GetString(ekTable.InfoHandlerColumn.ColumnName), typeof(ObjectInfoHandler));
			    elementKind.BulkInfoHandler = dr.IsDBNull(ekTable.BulkInfoHandlerColumn.ColumnName)
                                          ? null
                                          : (BulkObjectInfoHandler)String2Handler(dr.GetString(ekTable.BulkInfoHandlerColumn.ColumnName), typeof(BulkObjectInfoHandler));
			}
			catch (Exception exc)
			{
				res.Add(exc);
			}
			return res;
        }

		#region Criteria support

        /// <summary>
        /// Lists the four fields the criteria UI can filter kinds on. "Id.GuidId" is turned into
        /// the Guid column by TranslateCondition, and the others are plain column names.
        /// </summary>
        public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
        {
          fields = new CriterionConditionField[] { };
          CResult res = CResult.New("FElementKind.GetCriterionConditionFields");
          try
          {
            using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
            {
              // de name - de human readable name
              fields = new CriterionConditionField[]
                { new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
                  new CriterionConditionField("Shortcut", typeof(string), "Skrót"),
                  new CriterionConditionField("Name", typeof(string), "Nazwa"),
                  new CriterionConditionField("Owner", typeof(string), "Właściciel"),
                };
            }
          }
          catch (Exception exc)
          {
            res.Add(exc);
          }
          return res;
        }

        /// <summary>
        /// <para>Pobiera nazwę kolumny tabeli odpowiadającą polu kryterium</para>
        ///
        /// </summary>
        /// <param name="fieldName"> Nazwa pola kryterium </param>
        /// <returns> Nazwa pola w tabeli odpowiadające polu kryterium </returns>
        private static string GetDBColumnNameForField(string fieldName)
        {
            // Identity mapping, the same as GetTableColumnNameForObjectField.
            return fieldName;
        }
        
        /// <summary>
        /// Translates every criterion, stopping at the first failure, then reads all matching kinds
        /// with no row limit. The reader-backed enumerable is disposed once its rows have been
        /// copied into the list.
        /// </summary>
        public static IResult GetSimilarObjects(IEnumerable<CriterionCondition> conditions,
                       out IList<IIdentifiable> similarObjects)
        {
            CResult res = EVRIVIKParamsValidator.Validate("FElementKind.GetSimilarObjects",
                          new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            similarObjects = null;
            if (!res.Check(Initialize()).Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    List<ICondition> dalConditions = new List<ICondition>();
                    DataSetStruct.ElementKindsDataTable table = new DataSetStruct.ElementKindsDataTable();
                    foreach (CriterionCondition userCondition in conditions)
                    {
                        CCondition dalCondition;
                        if (!res.Check(TranslateCondition(userCondition, out dalCondition, table, true)))
                            return res;
                        dalConditions.Add(dalCondition);
                    }
                    DREnumerable<CElementKind> eks;
                    res.Check(
                        _GetElementKinds(out eks, -1, null, null, dalConditions.ToArray(), null));
                    if (!res.Success)
                        return res;
                    similarObjects = new List<IIdentifiable>();
                    using (eks)
                        foreach (CElementKind dataElementKind in eks)
                            similarObjects.Add(dataElementKind);
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

        /// <summary>
        /// Like GetSimilarObjects, but it selects only the id and guid columns and stops at 100
        /// rows, returning identifiers rather than objects.
        /// </summary>
        public static IResult GetSimilarObjectsId(IEnumerable<CriterionCondition> conditions,
                       out IList<IIdentifier> similarObjects)
        {
            CResult res = EVRIVIKParamsValidator.Validate("FElementKind.GetSimilarObjects",
                          new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
            similarObjects = null;
            if (!res.Check(Initialize()).Success)
                return res;
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    List<ICondition> dalConditions = new List<ICondition>();
                    DataSetStruct.ElementKindsDataTable table = new DataSetStruct.ElementKindsDataTable();
                    foreach (CriterionCondition userCondition in conditions)
                    {
                        CCondition dalCondition;
                        if (!res.Check(TranslateCondition(userCondition, out dalCondition, table, true)))
                            return res;
                        dalConditions.Add(dalCondition);
                    }
                    IDALResult dalRes =
                        DALFExec.ExecuteCmd(
                            new CDALRequest(
                                table,
                                CDALRequest.GetResCols(
                                    new object[] 
                                    {
                                        table.ElementKindIdColumn,
                                        table.GuidColumn
                                    }),
                                dalConditions.ToArray(), null, null, null, ResultSetModifiers.Distinct)
                            {RowsToRetrieve = 100});
                    if (!res.Check(dalRes))
                        return res;
                    similarObjects = new List<IIdentifier>();
                    using (DALDataReader dr = dalRes.DataReader)
                    {
                        while (dr.Read())
                        {
                            IIdentifier identifier =
                                new CIdentifier(dr.GetInt32(dr.GetOrdinal(table.ElementKindIdColumn.ColumnName)),
                                                dr.GetGuid(dr.GetOrdinal(table.GuidColumn.ColumnName)));
                            similarObjects.Add(identifier);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                res.Add(exc);
            }
            return res;
        }

		#endregion


		#endregion

		#region Identifier caches

        /// <summary>
        /// Guid-keyed identifier map whose misses are loaded through _GetElementKindIdByGuid. It
        /// subscribes to ElementKindChanged only if a session is open when it is built, and Dispose
        /// removes that subscription.
        /// </summary>
        internal class ElementKindIdsByGuidCache : MemoryCache<Guid, IIdentifier>, IDisposable
        {
            private bool disposed;

            public ElementKindIdsByGuidCache()
                : base(new MemoryCache<Guid, IIdentifier>.GetValue(_GetElementKindIdByGuid))
            {
                if (FCommonServer.CurrentSessionOpened)
                    FElementKind.ElementKindChanged += ElementKindIdsCache_ElementKindChanged;
            }

            /// <summary>
            /// Add stores the new kind's guid and Delete removes it. Modify is ignored, since a
            /// kind's ids do not change on modify.
            /// </summary>
            private IResult ElementKindIdsCache_ElementKindChanged(object sender, ElementKindEventArgs args)
            {
                IResult res = CResult.New("");
                switch (args.ChangeType)
                {
                    case DataChangeType.Add:
                        Add(args.ElementKind.Id.GuidId, args.ElementKind.Id);
                        break;
                    case DataChangeType.Delete:
                        Remove(args.ElementKind.Id.GuidId);
                        break;
                }
                return res;
            }

            /// <summary>
            /// Only the explicit Dispose path unsubscribes from the session event. The finalizer
            /// path just marks the map disposed.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (disposed)
                    return;
                if (disposing)
                {
                    if (FCommonServer.CurrentSessionOpened)
                        FElementKind.ElementKindChanged -= ElementKindIdsCache_ElementKindChanged;
                    GC.SuppressFinalize(this);
                }
                disposed = true;
            }

            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// The finalizer runs Dispose(false), which leaves the session's handler list alone.
            /// </summary>
            ~ElementKindIdsByGuidCache()
            {
                Dispose(false);
            }
        }

        /// <summary>
        /// Int-keyed counterpart of the guid map, loading misses through _GetElementKindIdByInt.
        /// </summary>
        internal class ElementKindIdsByIntCache : MemoryCache<int, IIdentifier>, IDisposable
        {
            private bool disposed;

            public ElementKindIdsByIntCache()
                : base(new MemoryCache<int, IIdentifier>.GetValue(_GetElementKindIdByInt))
            {
                if (FCommonServer.CurrentSessionOpened)
                    FElementKind.ElementKindChanged += ElementKindIdsCache_ElementKindChanged;
            }

            /// <summary>
            /// Keeps int entries in line with adds and deletes. Modify changes nothing here.
            /// </summary>
            private IResult ElementKindIdsCache_ElementKindChanged(object sender, ElementKindEventArgs args)
            {
                IResult res = CResult.New("");
                switch (args.ChangeType)
                {
                    case DataChangeType.Add:
                        Add(args.ElementKind.Id.IntId, args.ElementKind.Id);
                        break;
                    case DataChangeType.Delete:
                        Remove(args.ElementKind.Id.IntId);
                        break;
                }
                return res;
            }

            /// <summary>
            /// Unsubscribes only when disposed explicitly while a session is open.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (disposed)
                    return;
                if (disposing)
                {
                    if (FCommonServer.CurrentSessionOpened)
                        FElementKind.ElementKindChanged -= ElementKindIdsCache_ElementKindChanged;
                    GC.SuppressFinalize(this);
                }
                disposed = true;
            }

            public void Dispose()
            {
                Dispose(true);
            }

            /// <summary>
            /// The finalizer path only marks the map disposed.
            /// </summary>
            ~ElementKindIdsByIntCache()
            {
                Dispose(false);
            }
        }

		#endregion
    }
}
