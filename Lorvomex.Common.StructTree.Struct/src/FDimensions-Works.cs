/*
 * Manages dimension definitions in the Dimensions table, the elements linked to each dimension and
 * the attribute rows created with those links. Most methods report failures in returned result
 * objects. Per-session state (flags, handler lists and a cache of dimension copies) is created
 * lazily. Initialize sets it up; a firm logon triggers it, and most public methods also call it
 * first. Public methods validate, initialise, take the application state lock and hand over to
 * underscore-prefixed workers that run DAL requests in transaction scopes. Dimension adds,
 * modifications and removals pass a veto check first and afterwards go through
 * InvokeDimensionChanged, which refreshes the cache and notifies subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Transactions;
using Lorvomex.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Struct
{
    ///<summary>Klasa zawierająca metody działające na wymiarach</summary>
    public static partial class FDimensions
    {
        /// <summary>
        /// Context key subscribed to in FCommonServer_SessionOpened. Values published under it
        /// reach _DimChangedRemotelyEventHandler, so dimension changes made in other sessions are
        /// replayed here.
        /// </summary>
        private const String GE_CHANGED_DIM_KEY = "GlobalEvent_FDimensions.ChagedCDimension_{9DC145EC-6D45-4120-AEC1-1AF1394A34DD}";
        

        /// <summary>
        /// Runs once, before the first use of FDimensions, for example through StaticConstruct. It
        /// only hooks session opening, so the firm logon and logoff hooks and the remote
        /// subscription are attached each time a session opens, not at type load.
        /// </summary>
        static FDimensions()
        {
            Common.Defs.FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Runs for every opened session. It wires firm logon to Initialize and firm logoff to
        /// Deinitialize, and subscribes to remote dimension changes under GE_CHANGED_DIM_KEY with
        /// the notification context name shown here.
        /// </summary>
        static void FCommonServer_SessionOpened(object sender, Common.Defs.SessionArgs e)
        {
            FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
            FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
            EVRIVIKUtility.Verify(Common.Defs.FContext.SubscribeForValueChanges(_DimChangedRemotelyEventHandler, GE_CHANGED_DIM_KEY, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }

        /// <summary>
        /// Adapts Initialize to the firm logon event signature and passes Initialize's result back
        /// to whoever raised the event.
        /// </summary>
        static Common.Defs.IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
        {
            return Initialize();
        }


        /// <summary>
        /// Dane sesji dla FDimensions
        /// </summary>
        static CSessionData SessionData 
        { 
            // Looks the state up in the current session under the class name. On first access it
            // creates an empty CSessionData and stores it, so every later read in that session
            // returns the same object and no state is shared between sessions. Each property read
            // repeats the session lookup.
            get
            {
                String key = typeof(FDimensions).Name;
                CSessionData data = Common.Defs.FCommonServer.CurrentSession.GetData<CSessionData>(key);
                if ( data == null )
                {
                    data = new CSessionData();
                    // Stored back into the session. Without this, each read would hand out a new,
                    // empty instance and registrations and cache entries would be lost.
                    Common.Defs.FCommonServer.CurrentSession[key] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// Delegat wywoływany przed zmianą wymiaru
        /// </summary>
        public delegate void DimensionChangeEventHandler(Common.Defs.IIdentifier dimension, Common.Defs.DataChangeType changeType, out string resultMessage, ref bool cancel);

        /// <summary>
        /// Everything FDimensions keeps per session: the two initialization flags, one handler list
        /// per event and the cache of dimension copies. Initialized is used both as the lock object
        /// and as the readiness flag. Deinitialize sets ChangeHandlers and
        /// DimensionChangingHandlers to null; Initialize recreates them.
        /// </summary>
        private class CSessionData
        {
            /// <summary>
            /// Flaga informujaca, ze dana jest w trakcie inicjalizacji
            /// </summary>
            public bool Initializing = false;
            /// <summary>
            /// Flaga informująca, ze dane są już zainicjowane
            /// </summary>
            public Common.Defs.BoolLock Initialized = new Common.Defs.BoolLock(false);
            /// <summary>
            /// Lista handlerów delegata AddedDimension
            /// </summary>
            public List<EventHandler<AddedDimensionEventArgs>> AddedDimensionHandlers = new List<EventHandler<AddedDimensionEventArgs>>();
            /// <summary>
            /// Lista handlerów delegata ModifiedDimension
            /// </summary>
            public List<EventHandler<ModifiedDimensionEventArgs>> ModifiedDimensionHandlers = new List<EventHandler<ModifiedDimensionEventArgs>>();
            /// <summary>
            /// Lista handlerów delegata RemovedDimension
            /// </summary>
            public List<EventHandler<RemovedDimensionEventArgs>> RemovedDimensionHandlers = new List<EventHandler<RemovedDimensionEventArgs>>();
            /// <summary>
            /// Lista handlerów delegata RemovingDimension
            /// </summary>
            public List<EventHandler<CancelRemovingDimensionEventArgs>> RemovingDimensionHandlers = new List<EventHandler<CancelRemovingDimensionEventArgs>>();
            /// <summary>
            /// Lista handlerów delegata AddingDimension
            /// </summary>
            public List<EventHandler<CancelAddingDimensionEventArgs>> AddingDimensionHandlers = new List<EventHandler<CancelAddingDimensionEventArgs>>();
            /// <summary>
            /// Lista handlerów delegata ModifyingDimension
            /// </summary>
            public List<EventHandler<CancelModifyingDimensionEventArgs>> ModifyingDimensionHandlers = new List<EventHandler<CancelModifyingDimensionEventArgs>>();
            /// <summary>
            /// Lista handlerów delegata Change
            /// </summary>
            public List<DimensionChangeEventHandler> ChangeHandlers = new List<DimensionChangeEventHandler> ();
            /// <summary>
            /// Lista hander`ów delegaty <see cref="FDimensions.DimensionChanged"/>
            /// </summary>
            public List<Common.Defs.ResultEventHandler<DimensionChangedEventArgs>> DimensionChangedHandlers = new List<Common.Defs.ResultEventHandler<DimensionChangedEventArgs>>();
            /// <summary>
            /// Lista hander`ów delegaty <see cref="FDimensions.DimensionChanging"/>
            /// </summary>
            public List<EventHandler<CancelDimensionChangingEventArgs>> DimensionChangingHandlers = new List<EventHandler<CancelDimensionChangingEventArgs>>();
            /// <summary>
            /// Cache dla definicji wymiarów
            /// </summary>
            public Common.Defs.IIdentifiableCache<IDimension> Cache = new Common.Defs.IIdentifiableCache<IDimension>();
        }

        /// <summary>
        /// Prepares the session for dimension work. The work is done at most once until
        /// Deinitialize runs or an attempt fails. Dependent modules are initialised first, then the
        /// DAL, user-info, criteria and conflict registrations are made, and finally dimensions are
        /// preloaded into the cache. The Initialized flag is set only when every step succeeded, so
        /// a failed attempt is repeated by the next caller.
        /// </summary>
        public static Common.Defs.IResult Initialize()
        {
            Common.Defs.CResult result = Common.Defs.CResult.New(ClasificationsResources.FDimensions_Initialize);
            lock (SessionData.Initialized)
            {
                // An already initialised session gets a fresh result with nothing done.
                if (SessionData.Initialized.State)
                    return result;

                // Initializing is set and cleared only while the lock is held. Other threads wait
                // on the lock, so seeing the flag here means a nested call on the same thread; a
                // Monitor lock is re-entrant, so that call gets through. Returning at once stops
                // recursion through modules that call back into Initialize.
                if (SessionData.Initializing)
                    return result;
                try
                {
                    SessionData.Initializing = true;
                    // Elements, dictionaries and dimension attributes are initialised before
                    // anything that reads them. Their results are merged into result, which
                    // decides at the end whether Initialized is set.
                    result.Check(FElements.Initialize());
                    result.Check(FDicts.Initialize());
                    result.Check(FDimAttributes.Initialize());

                    // ChangeHandlers gets a new list on every pass, so handlers added through
                    // RegisterForChanges before initialization are not kept.
                    // DimensionChangingHandlers is recreated only when Deinitialize had set it to
                    // null, so earlier subscribers survive.
                    SessionData.ChangeHandlers = new List<DimensionChangeEventHandler>();
                    if (SessionData.DimensionChangingHandlers == null)
                        SessionData.DimensionChangingHandlers = new List<EventHandler<CancelDimensionChangingEventArgs>>();

                    // Lets the DAL ask this module to register its dataset entities. Deinitialize
                    // removes the same handler.
                    DALFRegistration.RegisterEntitiesEvent += new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);

                    // Associates the named foreign-key constraint with a readable message, used
                    // for DAL exceptions that refer to that constraint.
                    UserInfosUtility.AddDALExceptionUserInfo(new DALExceptionUserInfo("FK_ElementKinds_Dimensions", ClasificationsResources.FK_ElementKinds_Dimensions_UserInfo));

                    // Registers dimensions with the criteria module, with callbacks for condition
                    // fields and similar-object lookups. The next call adds GUID-agreement
                    // support, using _GetDimensionsReader to read rows and _GetDimension to fetch
                    // single objects.
                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObject("Wymiar", typeof(CDimension), GetCriterionConditionFields, GetSimilarObjects, GetSimilarObjectsId)));
                    EVRIVIKUtility.Verify(result.Check(FCriteria.RegisterObjectForGuidAgreement(3, "Wymiar", typeof(CDimension), null, typeof(DataSetClasifications.DimensionsDataTable), GetRelatedGuidsPairs, _GetDimensionsReader, _GetDimension)));

                    // Registers conflict-resolution callbacks. _GetDimension, _SaveDimension and
                    // _RemoveDimension adapt the signatures, so that module reads, writes and
                    // deletes dimensions through the same paths as public callers, including veto
                    // checks and notifications.
                    EVRIVIKUtility.Verify(result.Check(FConflicts.RegisterObject("Wymiar", typeof(CDimension), _GetDimension, _SaveDimension, _RemoveDimension, GetTableAndJoinCriteria, GetConflictColumns)));

                    // Preloads into the cache the dimensions whose Id is below 200, reading at
                    // most 200 rows. Each yielded object is copied before caching, so the cache
                    // owns its entries. Other dimensions enter the cache later, through
                    // GetDimension or change notifications.
                    DataSetClasifications ds = new DataSetClasifications();
                    DREnumerable<CDimension> dims;
                    result.Check(_GetDimensions(out dims, 200, null, null, new CCondition[] { 
                        new CCondition() 
                        {
                            Column = ds.Dimensions.IdColumn,
                            Comparision = SSOperationType.Less,
                            Value = 200}},
                        null));
                    // dims stays null when the reader could not be opened. That failure is already
                    // in result, so the loop is skipped and Initialized stays false.
                    if (dims != null)
                        using (dims)
                            foreach (CDimension dim in dims)
                                SessionData.Cache.AddOrUpdate( new CDimension(dim) );

                    if (result.Success)
                        SessionData.Initialized.State = true;
                }
                catch (Exception e)
                {
                    // An exception leaves Initialized false and is reported in the result. The
                    // finally block still clears Initializing, so the next call can try again.
                    result.Add(e);
                }
                finally
                {
                    // Cleared in finally, still inside the lock, so a failure can never leave the
                    // flag set and block later attempts.
                    SessionData.Initializing = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Adapts Deinitialize to the firm logoff event signature.
        /// </summary>
        static Common.Defs.IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
        {
            return Deinitialize();
        }


        /// <summary>
        /// Reverses Initialize for the session. The legacy change-handler list and the
        /// DimensionChanging list are cleared and set to null, the DAL registration handler is
        /// removed and the cache is emptied. It uses the same lock and Initializing guard as
        /// Initialize, so it does nothing while setup runs or when the session was never
        /// initialised. The DimensionChanged and legacy event lists keep their subscribers.
        /// </summary>
        public static Common.Defs.IResult Deinitialize()
        {
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.Deinitialize");
            lock (SessionData.Initialized)
            {
                if (!SessionData.Initialized.State)
                    return result;

                if (SessionData.Initializing)
                    return result;
                try
                {
                    SessionData.Initializing = true;

                    if (SessionData.ChangeHandlers != null)
                    {
                        SessionData.ChangeHandlers.Clear();
                        SessionData.ChangeHandlers = null;
                    }

                    if (SessionData.DimensionChangingHandlers != null)
                    {
                        SessionData.DimensionChangingHandlers.Clear();
                        SessionData.DimensionChangingHandlers = null;
                    }

                    // A new delegate instance is used for removal. Delegates compare equal by
                    // target and method, so this removes the handler added in Initialize.
                    DALFRegistration.RegisterEntitiesEvent -= new DALFRegistration.RegisterEntitiesEventHandler(DALFRegistration_RegisterEntitiesEvent);

                    // Reset under the lock, so the next Initialize performs full setup again,
                    // including a fresh cache preload.
                    SessionData.Initialized.State = false;

                    SessionData.Cache.Clear();
                }
                catch (Exception e)
                {
                    result.Add(e);
                }
                finally
                {
                    SessionData.Initializing = false;
                }
            }
            return result;
        }

        private static void DimensionsDictCheck(IDict oldDict, IDict newDict, Common.Defs.DataChangeType changeType, out string resultMessage, ref bool cancel)
        {
            resultMessage = string.Empty;
            
            try
            {
                #region DataChangeType.Delete
                if (changeType == Lorvomex.Common.Defs.DataChangeType.Delete && oldDict != null)
	              {
                    DataSetClasifications.DimensionsDataTable dimDT = new DataSetClasifications.DimensionsDataTable();
                    ICondition[] conds = new ICondition[] { new CCondition(dimDT.ElementKindGuidColumn, oldDict.Id.GuidId) };
                    EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(new CDALRequest(dimDT, conds)));
                    if(dimDT.Rows.Count>0)
                    {
                        cancel = true;
                        StringBuilder messageString=new StringBuilder("Słownik jest używany w definicji wymiarów: ");
                        bool first=true;
                        foreach(System.Data.DataRow dataRow in dimDT.Rows)
                        {
                            DataSetClasifications.DimensionsRow dimRow=dataRow as DataSetClasifications.DimensionsRow;
                            if(dimRow!=null)
                            {
                                if(first==true)
                                {
                                    first=false;
                                }
                                else
                                {
                                    messageString.Append(", ");
                                }
                                messageString.Append(dimRow.Symbol);
                            }
                        }
                        messageString.Append(".");
                        resultMessage=messageString.ToString();
                    }
	              }
                #endregion             
            }
            catch (Exception e)
            {
                resultMessage = e.ToString();
                cancel = true;
            }
        }

        ///<summary>Metoda rejestrująca handler zmian wymiarów</summary>
        [Obsolete("Proszę używać eventów DimensionChanged lub DimensionChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static Common.Defs.IResult RegisterForChanges(DimensionChangeEventHandler handler)
        {
            // Adds a veto handler to ChangeHandlers; CanChangeDimension consults it after the
            // DimensionChanging subscribers. A null handler fails validation. Registering an equal
            // delegate twice puts DimensionHandlerAlreadyRegisteredException in the result instead
            // of adding it again. Initialize is not called here, and Initialize replaces this
            // list, so a registration lasts only if made after the session was initialised.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionRegisterForChanges,
                new Common.Defs.CParamValidator("handler", handler, null));
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Locking the list itself serialises registrations within the session.
                    lock (SessionData.ChangeHandlers)
                    {
                        if (SessionData.ChangeHandlers.Contains(handler))
                            throw new DimensionHandlerAlreadyRegisteredException(Common.Defs.CIdentifier.Empty);
                        SessionData.ChangeHandlers.Add(handler);
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        [Obsolete("Proszę używać eventów DimensionChanged lub DimensionChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static Common.Defs.IResult UnregisterForChanges(DimensionChangeEventHandler handler)
        {
            // Removes a handler added by RegisterForChanges. When the session is not initialised,
            // it returns the validation result without touching any list. An unknown handler
            // produces DimensionHandlerNotRegisteredWarning in the result.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionUnregisterForChanges,
                new Common.Defs.CParamValidator("handler", handler, null));
            if (!result.Success)
                return result;

            // Deinitialize sets ChangeHandlers to null, and lock on a null reference throws, so
            // the initialised state is checked before the list is locked below.
            lock (SessionData.Initialized)
            {
                if (!SessionData.Initialized.State)
                    return result;
            }

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    lock (SessionData.ChangeHandlers)
                    {
                        if (SessionData.ChangeHandlers.Contains(handler))
                            SessionData.ChangeHandlers.Remove(handler);
                        else
                            throw new DimensionHandlerNotRegisteredWarning(Common.Defs.CIdentifier.Empty); 
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Called by the DAL when it collects entity definitions. It registers the classification
        /// dataset with default settings and returns the outcome.
        /// </summary>
        static Common.Defs.IResult DALFRegistration_RegisterEntitiesEvent(DALFRegistration.RegisterEntitiesEventArgs e)
        {
            return DALFRegistration.RegisterEntitiesDefault(new DataSetClasifications());
        }

        /// <summary>
        /// Statyczny konstruktor klasy <see cref="FDimensions"/>.
        /// <remarks>
        /// Poprzez statyczny konstruktor realizowane jest lazy-initializing.
        /// Podczas wywolania tej metody nastąpi ewentualna inicjalizacja statycznych zmiennych klasy <see cref="FDimensions"/>.
        /// </remarks>
        /// </summary>
        public static void StaticConstruct()
        {
        }

        ///<summary>Okraja napis typu AssemblyQualifiedName do dwoch pierwszych parametrów rozdzielonych przecinkiem. W ten sposob typ CLR jest bardziej ogólny niż pełna nazwa klasy.</summary>
        static String _ShortAssemblyQualifiedName( Type type ) 
        {
            // Keeps only the type name and the assembly name. For an assembly-qualified name
            // "Ns.Shape, ShapesLib, Version=…, Culture=neutral, PublicKeyToken=null", the split
            // yields "Ns.Shape" and " ShapesLib" first, and the result is "Ns.Shape, ShapesLib",
            // free of version, culture and key. Split always returns at least one element, so a
            // name without commas comes back unchanged.
            String name = type.AssemblyQualifiedName;
            String[] split = name.Split(',');
            if ( split.Length > 0 )
            {
                name = split[0];
                if ( split.Length > 1 )
                    name = name + "," + split[1];
            }
            return name;
        }

        /// <summary>Metoda informująca czy wymiar o zadanym identyfikatorze jest używany w klasyfikacji</summary>
        /// <param name="dimId">identyfiaktor sprawdzanego wymiaru</param>
        /// <param name="used">flaga określająca czy wymiar jest używany</param>
        public static Common.Defs.IResult IsDimensionUsed(Common.Defs.IIdentifier dimId, out bool used)
        {
            // Rejects a null or empty identifier, initialises the session and runs the usage query
            // under the application state lock. used stays false whenever any step fails.
            used = false;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.IsDimensionUsed",
                new Common.Defs.CParamValidator("dimId", dimId, !CIdentifier.IsNullOrEmpty(dimId)));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_IsDimensionUsed(dimId, out used));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Finds out whether any classification row refers to the dimension. The read starts from
        /// ClasificationDims, joins Dimensions on Id = DimensionsId and filters the Dimensions side
        /// by a condition built from both the Id and Guid columns; only the dimension Id column is
        /// returned. Any row means used. A dimension that does not exist yields no rows and so
        /// reads as unused.
        /// </summary>
        private static Common.Defs.IResult _IsDimensionUsed(Common.Defs.IIdentifier dimId, out bool used)
        {
            Common.Defs.CResult result = new Common.Defs.CResult("FDimensions.IsDimensionUsed");
            used = false;
            try
            {
                DataSetClasifications.ClasificationDimsDataTable table = new DataSetClasifications.ClasificationDimsDataTable();
                DataSetClasifications.DimensionsDataTable dimTable = new DataSetClasifications.DimensionsDataTable();
                List<ICondition> whatForSelect = new List<ICondition>();
                List<IJoinCriteria> allJoins = new List<IJoinCriteria>();
                List<IResultColumn> resCols = new List<IResultColumn>();
                resCols.Add(new CResultColumn(dimTable.IdColumn));
                whatForSelect.Add(DALMaker.MakeIdentifierCondition(dimId, dimTable.IdColumn, dimTable.GuidColumn));
                allJoins.Add(new CJoinCriteria(dimTable.IdColumn, table.DimensionsIdColumn, SSJoinType.LeftInner));

                // The reserved multi-entity read command returns the joined rows in the
                // "LastJoinRead" table of the result dataset, which is tested below.
                IDALResult dalresult = DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedMultiEntityRead", table, null, resCols.ToArray(), allJoins.ToArray(), whatForSelect.ToArray(), null, null, null, ResultSetModifiers.None));
                result.Check(dalresult);
                if (result.Error)
                    return result;

                if (dalresult.ResultDataSet.Tables["LastJoinRead"].Rows.Count > 0)
                    used = true;
                else
                    used = false;

            }
            catch (Exception e)
            {
                result.Add(e);
                return result;
            }
            return result;
        }

        /// <summary>
        /// Dodawanie nowego wymiaru. Dodatkowo można zaznaczyć flagę addElements, która definiuje czy dodać elementy ze słownika elementKind.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="symbol"></param>
        /// <param name="dimGuid"></param>
        /// <param name="elementKindId"></param>
        /// <param name="addElements"></param>
        /// <param name="dimensionId"></param>
        /// <returns></returns>
        private static Common.Defs.IResult _AddDimension(string name, string symbol, Guid dimGuid, Common.Defs.IIdentifier elementKindId, bool addElements, Type dimCLRType, out Common.Defs.IIdentifier dimensionId)
        {
            // Inserts one dimension row, optionally links all elements of its dictionary, then
            // announces the addition. The values come either from a dictionary (elementKindId) or
            // from a CLR type (dimCLRType). Both are rejected before anything runs; neither is
            // rejected inside the scope before the row is saved, so nothing is written. Insert and
            // element linking share one transaction, and the notification is sent only after the
            // scope block has ended.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty),
                new Common.Defs.CParamValidator("dimGuid", dimGuid, null, Guid.Empty));

            // Tested before the validation outcome, so the returned result carries any name,
            // symbol or GUID validation messages as well as this conflict. The message is added
            // both as information and as an exception.
            if (!CIdentifier.IsNullOrEmpty(elementKindId) && dimCLRType != null)
            {
                result.AddInfo("Parametry: \"elementKindId\" oraz \"dimCLRType\" nie mogą być jednocześnie niepuste.");
                result.Add(new StructsException("Parametry: \"elementKindId\" oraz \"dimCLRType\" nie mogą być jednocześnie niepuste."));
                return result;
            }
            if (!result.Success)
                return result;

            try
            {
                // The Add veto check runs before the dictionary lookup and before any write. A
                // veto or error ends the method with nothing stored.
                if (!result.Check(CanChangeDimension(new CancelDimensionChangingEventArgs(new CIdentifier(dimGuid), Common.Defs.DataChangeType.Add))))
                    return result;

                // Reading the dictionary makes a non-existent elementKindId fail here, before the
                // transaction starts.
                IDict dict = null;
                if (!CIdentifier.IsNullOrEmpty(elementKindId))
                {
                    result.Check(FDicts.GetDict(elementKindId, out dict));
                    if (!result.Success)
                        return result;
                }

                // AddElementsFromElementKind opens a Required scope inside this one. Its writes
                // therefore join this transaction and are undone too when this scope is not
                // completed.
                using (TransScope scope = new TransScope())
                {
                    // The new row is filled from the arguments before the source check below, so
                    // the GUID, name and symbol passed in become the stored values.
                    DataSetClasifications.DimensionsDataTable t = new DataSetClasifications.DimensionsDataTable();
                    DataSetClasifications.DimensionsRow r = t.NewDimensionsRow();
                    r.Guid = dimGuid;
                    r.Name = name;
                    r.Symbol = symbol;
                    if (CIdentifier.IsNullOrEmpty(elementKindId))
                        r.SetElementKindGuidNull();
                    else
                        r.ElementKindGuid = elementKindId.GuidId;

                    // A missing CLR type is stored as an empty string, not DBNull. A given type is
                    // stored in the shortened form from _ShortAssemblyQualifiedName, so the stored
                    // value does not carry version, culture or key.
                    if (dimCLRType == null)
                        r.DimCLRType = "";
                    else
                        r.DimCLRType = _ShortAssemblyQualifiedName(dimCLRType);

                    // Placed after the row is filled but before it is added and saved. Returning
                    // here leaves the scope without Complete and no write has happened.
                    if (CIdentifier.IsNullOrEmpty(elementKindId) && dimCLRType == null)
                    {
                        result.Add(new DimensionException(new CIdentifier(dimGuid), "Jeden z parametrów: \"elementKindId\", \"dimCLRType\" musi być niepusty."));
                        return result;
                    }

                    t.Rows.Add(r);
                    // After the save the code reads r.Id from the same row object. dimensionId
                    // therefore carries both the integer Id and the GUID of the new dimension.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", t)));

                    if (!result.Success)
                        return result;

                    dimensionId = new CIdentifier(r.Id, r.Guid);
                    // Elements are linked inside the same scope, after the row exists, because the
                    // link rows need the new dimension's integer Id taken from dimensionId.
                    if (addElements && elementKindId != null)
                        result.Add(AddElementsFromElementKind(dimensionId, elementKindId));

                    if (!result.Success)
                        return result;

                    // Only a successful pass completes the scope. Every earlier return disposes it
                    // without Complete, so the row and any links are not committed.
                    if (result.Success)
                        scope.Complete();
                }
                
                // The notification carries a CDimension built from the arguments rather than a
                // fresh read. InvokeDimensionChanged adds a copy of it to the session cache and
                // raises the Added event.
                if( result.Success )
                {
                    CDimension dim = new CDimension();
                    dim.DimCLRType = dimCLRType;
                    if (CIdentifier.IsNullOrEmpty(elementKindId))
                        dim.ElementKind = null;
                    else
                        dim.ElementKind = elementKindId;
                    dim.Id = dimensionId;
                    dim.Name = name;
                    dim.Symbol = symbol;

                    InvokeDimensionChanged(new DimensionChangedEventArgs(dim, Common.Defs.DataChangeType.Add));
                }
                
                
            }
            catch (StructsActionCancelledException sace)
            {
                // For a cancelled action, the message is added as information next to the
                // exception, so the reason can be read without unpacking exceptions.
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #region AddDimension overrides

        /// <summary>Dodawanie nowego wymiaru</summary>
        /// <param name="name">nazwa nowego wymiaru</param>
        /// <param name="symbol">symbol nowego wymiaru</param>
        /// <param name="dimCLRType">typ CLR wymiaru</param>
        /// <param name="dimensionId">identyfikator dodanego obiektu</param>
        /// <returns></returns>
        public static Common.Defs.IResult AddDimension(String name, String symbol, Type dimCLRType, out Common.Defs.IIdentifier dimensionId)
        {
            // Adds a dimension backed by a CLR type, with a newly generated GUID and no
            // dictionary. If dimCLRType is null, the worker rejects the call because neither
            // source is given. Validation and Initialize happen before the state lock is taken,
            // and the worker repeats the name and symbol checks.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            
            if (!result.Success)
                return result;

            

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_AddDimension(name, symbol, Guid.NewGuid(), Common.Defs.CIdentifier.Empty, false, dimCLRType, out dimensionId));
                }
            }
            catch (Exception e)
            {
               result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Metoda dodaje nowy pusty wymiar. Pusty tzn. nie wybierany z struktury ani nie mający przypisanego słownika
        /// </summary>
        /// <param name="name">nazwa wymiaru</param>
        /// <param name="symbol">symbol wymiaru</param>
        /// <param name="dimensionId">identyifikator obiektu dimension</param>
        /// <returns></returns>
        public static Common.Defs.IResult AddDimension(String name, String symbol, Guid dimGuid, Type dimCLRType, out Common.Defs.IIdentifier dimensionId)
        {
            // Same as the previous overload but keeps the caller's GUID, which must not be
            // Guid.Empty. This GUID becomes the dimension's stored Guid and is what the returned
            // identifier carries.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty),
                new Common.Defs.CParamValidator("dimGuid", dimGuid, null, Guid.Empty));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Add( _AddDimension(name, symbol, dimGuid, Common.Defs.CIdentifier.Empty, false, dimCLRType, out dimensionId) );
                }
            }
			catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>Dodawanie nowego wymiaru</summary>
        /// <param name="name">nazwa nowego wymiaru</param>
        /// <param name="symbol">symbol nowego wymiaru</param>
        /// <param name="dimGuid">identyfikator globalny nowego wymiaru</param>
        /// <param name="elementKindId">identyfikator słownika elementów</param>
        /// <param name="addElements">flaga określająca czy automatycznie mają zostać załadowane elementy dla wymiaru</param>
        /// <param name="dimensionId">identyfikator dodanego obiektu</param>
        /// <returns></returns>
        public static Common.Defs.IResult AddDimension(String name, String symbol, Guid dimGuid, Common.Defs.IIdentifier elementKindId, bool addElements, out Common.Defs.IIdentifier dimensionId)
        {
            // Adds a dictionary-backed dimension under the caller's GUID. With addElements true,
            // every element of the dictionary is linked to the new dimension in the same
            // transaction, each with its attribute row. An empty elementKindId leaves the worker
            // with neither source, and the call fails there.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty),
                new Common.Defs.CParamValidator("dimGuid", dimGuid, null, Guid.Empty));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            
            if (!result.Success)
                return result;

            

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Add(_AddDimension(name, symbol, dimGuid, elementKindId, addElements, null, out dimensionId));
                }
            }
            catch (Exception e)
            {
               result.Add(e);
            }

            return result;
        }

        /// <summary>Dodawanie nowego wymiaru (z losowym identyfikatorem globalnym)</summary>
        /// <param name="name">nazwa nowego wymiaru</param>
        /// <param name="symbol">symbol nowego wymiaru</param>
        /// <param name="elementKindId">identyfikator elementu dla wymiaru hierarchicznego</param>
        /// <param name="addElements">flaga określająca czy automatycznie mają zostać załadowane elementy dla wymiaru</param>
        /// <param name="dimensionId">identyfikator dodanego obiektu</param>
        /// <returns></returns>
        public static Common.Defs.IResult AddDimension(String name, String symbol, Common.Defs.IIdentifier elementKindId, bool addElements, out Common.Defs.IIdentifier dimensionId)
        {
            // Like the previous overload, with the GUID produced by Guid.NewGuid.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.AddingNewDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty));
            if (!result.Success)
                return result;

            result.Check(Initialize());

            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_AddDimension(name, symbol, Guid.NewGuid(), elementKindId, addElements, null, out dimensionId));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }
        #endregion AddDimension overrides

        /// <summary>
        /// Adapter with the IIdentifiable signature expected by the FCriteria and FConflicts
        /// registrations. It goes through the public GetDimension, so it benefits from the cache
        /// and returns a copy.
        /// </summary>
        private static Common.Defs.IResult _GetDimension(Common.Defs.IIdentifier id, out Common.Defs.IIdentifiable dim)
        {
            IDimension iDim;
            Common.Defs.IResult result = GetDimension(id, out iDim);
            dim = iDim;
            return result;
        }

        #region GetDimension(s) methods

        /// <summary>
        /// Metoda zwracająca opis wymiaru o określonym identyfikatorze
        /// </summary>
        /// <param name="id">identyfikator szukanego wymiaru</param>
        /// <param name="iDimension">odczytany wymiar</param>
        /// <returns></returns>
        public static Common.Defs.IResult GetDimension(Common.Defs.IIdentifier id, out IDimension iDimension)
        {
            // Serves a dimension from the session cache when present. Otherwise it reads the
            // dimension with its dictionary's integer id and caches it; on a database read the
            // object goes to the caller and a copy to the cache. An initialisation error or a
            // missing dimension leaves iDimension null; the latter puts DimensionNotFoundWarning
            // in the result.
            Common.Defs.CResult result = null;
            DataSetClasifications.DimensionsRow row = null;
            iDimension = null;
            int elementKindIntId = -1;

            result = new Common.Defs.CResult(Initialize());
            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (result.Error)
                        return result;
                    // A copy of the cached instance is returned, so callers cannot change the
                    // cache entry.
                    if (SessionData.Cache.TryGetValue(id, out iDimension))
                    {
                        iDimension = new CDimension(iDimension);
                        return result;
                    }

                    int dimensionIdInt = -1;
                    result = new Common.Defs.CResult(_GetDimension(id, out row, out elementKindIntId, out dimensionIdInt));

                    if (result.Success && row != null)
                    {
                        iDimension = new CDimension(row);
                        // The worker's typed row carries GUIDs but not the database Ids. The
                        // integer Ids read through the join are patched in here. A dimension
                        // without a dictionary keeps its empty ElementKind.
                        if (!CIdentifier.IsNullOrEmpty(iDimension.ElementKind))
                            iDimension.ElementKind.IntId = elementKindIntId;
                        iDimension.Id.IntId = dimensionIdInt;
                        // Cache.Add is used here because this point is reached only after a cache
                        // miss for the same identifier.
                        SessionData.Cache.Add(new CDimension(iDimension));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Metoda odczytuje wszystkie wymiary
        /// </summary>
        /// <param name="dimensions">wiersze reprezentojące dane, nie będą zależne od innych</param>
        /// <returns></returns>
        public static Common.Defs.IResult GetAllDimensions(out List<IDimension> dimensions)
        {
            // Always reads from the database; the cache is neither consulted nor filled.
            // dimensions is a list, never null, even when the call fails.
            dimensions = new List<IDimension>();
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.GetAllDimensions);
            result.Check(Initialize());
            if (result.Error)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_GetAllDimensions(out dimensions));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        private static Common.Defs.IResult _GetAllDimensions(out List<IDimension> dimensions)
        {
            // Reads every dimension in one request: all Dimensions columns plus the dictionary's
            // integer id aliased "ek_intid". It uses a left outer join on the dictionary GUID, so
            // dimensions without a dictionary are included with a null ek_intid. The empty
            // condition array means no filter is applied.
            dimensions = new List<IDimension>();

            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.GetAllDimensions);
            if (!result.Success)
                return result;

            try
            {
                DataSetClasifications ds = new DataSetClasifications();
                DataSetClasifications.DimensionsDataTable t1 = ds.Dimensions;
                DataSetClasifications.ElementKindsDataTable t2 = ds.ElementKinds;

                // MakeSelectItems yields one result column per Dimensions column. The single
                // aliased dictionary column is appended after them in the combined array.
                IResultColumn[] dimCols = DALMaker.MakeSelectItems(new DataTable[] { t1 });

                IResultColumn[] ekCols = new IResultColumn[] { new CResultColumn(t2.ElementKindIdColumn, "ek_intid") };

                IResultColumn[] resCols = new IResultColumn[dimCols.Length + ekCols.Length];
                dimCols.CopyTo(resCols, 0);
                ekCols.CopyTo(resCols, dimCols.Length);
                dimCols = null;
                ekCols = null;

                IJoinCriteria[] joins = new IJoinCriteria[] { 
                    new CJoinCriteria(t1.ElementKindGuidColumn, t2.GuidColumn, SSJoinType.LeftOuter) };

                IDALResult r = DALFExec.ExecuteCmd(new CDALRequest(
                    null, null, resCols, joins, new ICondition[0],
                    null, null, null, ResultSetModifiers.None));

                result.Check(r);
                if (result.Error)
                    return result;

                // Each result row is copied field by field into a new typed DimensionsRow, so the
                // CDimension(row) constructor can be reused. A separate temporary table per row
                // keeps the rows independent. Integer Ids are set on the object afterwards,
                // because the typed row is not given them.
                foreach (System.Data.DataRow row in r.ResultDataSet.Tables["LastJoinRead"].Rows)
                {
                    int elementKindIntId = -1;
                    int dimensionIdInt = -1;

                    // ek_intid is read only when the dimension has a dictionary GUID. Without one
                    // the left join leaves it null and the value stays -1, which selects
                    // CIdentifier.Empty below.
                    if (!row.IsNull(t1.ElementKindGuidColumn.ColumnName))
                        elementKindIntId = (int)row["ek_intid"];

                    DataSetClasifications.DimensionsDataTable tempTable = new DataSetClasifications.DimensionsDataTable();
                    Guid Guid = (Guid)row[tempTable.GuidColumn.ColumnName];
                    dimensionIdInt = (int)row[tempTable.IdColumn.ColumnName];
                    String Name = (String)row[tempTable.NameColumn.ColumnName];
                    String DimCLRType = (String)row[tempTable.DimCLRTypeColumn.ColumnName];
                    String Symbol = (String)row[tempTable.SymbolColumn.ColumnName];
                    Guid ElementKindGuid = Guid.Empty;

                    if (!row.IsNull(tempTable.ElementKindGuidColumn.ColumnName))
                        ElementKindGuid = (Guid)row[tempTable.ElementKindGuidColumn.ColumnName];

                    DataSetClasifications.DimensionsRow r1 = tempTable.NewDimensionsRow();
                    r1.DimCLRType = DimCLRType;
                    r1.Guid = Guid;
                    r1.Name = Name;
                    r1.Symbol = Symbol;
                    if (ElementKindGuid == Guid.Empty)
                        r1.SetElementKindGuidNull();
                    else
                        r1.ElementKindGuid = ElementKindGuid;

                    tempTable.AddDimensionsRow(r1);

                    CDimension dim = new CDimension(r1);
                    dim.Id = new CIdentifier(dimensionIdInt, dim.Id.GuidId);
                    // -1 means no dictionary and gives CIdentifier.Empty. Otherwise the identifier
                    // combines the integer id from the join with the GUID CDimension took from the
                    // row. Example: dictionary GUID g with ek_intid 12 gives ElementKind (12, g),
                    // and dimension Id 3 with GUID h gives Id (3, h).
                    if (elementKindIntId >= 0)
                        dim.ElementKind = new CIdentifier(elementKindIntId, dim.ElementKind.GuidId);
                    else
                        dim.ElementKind = CIdentifier.Empty;

                    dimensions.Add(dim);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;

        }

        /// <summary>
        /// Metoda służąca do uzupełniania wymiaru o indeks całkowity.
        /// </summary>
        /// <param name="id">oryginalne id [zdefiniowane globalnymi wartościami]</param>
        /// <param name="oid">odczytane id. Jeżeli nie uda się odczytać poprawnego identyfikatora, podawane jest id empty</param>
        /// <returns></returns>
        internal static Common.Defs.IResult _SupplyDimensionId(Common.Defs.IIdentifier id, out Common.Defs.IIdentifier oid)
        {
            // Resolves a possibly partial identifier against the Dimensions table and returns one
            // with both the integer Id and the GUID of the first matching row. No match is not an
            // error: oid stays CIdentifier.Empty and only a failed read affects the result. It
            // neither calls Initialize nor uses the cache.
            Common.Defs.CResult result = new Common.Defs.CResult("SupplyDimensionId");
            oid = CIdentifier.Empty;

            try
            {
                DataSetClasifications.DimensionsDataTable dt = new DataSetClasifications.DimensionsDataTable();
                result.Check(DALFExec.ExecuteCmd(
                    DALMaker.MakeReadRequest(dt,
                    DALMaker.MakeIdentifierCondition(id, dt.IdColumn, dt.GuidColumn))));
                if (result.Success && dt.Rows.Count > 0)
                    oid = new CIdentifier(dt[0].Id, dt[0].Guid);

            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        
        }

        /// <summary>
        /// Metoda odczytująca wymiary z DataBase.
        /// </summary>
        /// <param name="dimensionsReader"></param>
        /// <param name="maxRowsCount"></param>
        /// <param name="xtraResultColumns"></param>
        /// <param name="xtraJoins"></param>
        /// <param name="xtraConditions"></param>
        /// <param name="xtraOrderedCols"></param>
        /// <returns></returns>
        private static Common.Defs.IResult _GetDimensionsReader(out DALDataReader dimensionsReader, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            // Opens a reader over Dimensions left-joined with ElementKinds, optionally extended
            // with the caller's columns, joins, conditions and ordering. The caller owns the
            // reader and must dispose it, as Initialize does through DREnumerable.
            // dimensionsReader stays null when the request fails. A maxRowsCount of zero or less
            // sets no row limit.
            dimensionsReader = null;
            Common.Defs.CResult result = new Common.Defs.CResult("_GetDimensionsReader");

            DataSetClasifications dictionaryDataSet = new DataSetClasifications();
            List<IResultColumn> resCols = new List<IResultColumn>(DALMaker.MakeSelectItems(new DataTable[] { dictionaryDataSet.Dimensions, dictionaryDataSet.ElementKinds }));
            // Dimensions columns keep their own names; ElementKinds columns get the dimension
            // table name, the dictionary table name and the column name joined by underscores.
            // With tables named "Dimensions" and "ElementKinds", the dictionary column "Name"
            // becomes "Dimensions_ElementKinds_Name". Distinct aliases keep same-named columns of
            // the two tables apart in the reader.
            foreach (IResultColumn col in resCols)
            {
                if (col.Table.TableName == dictionaryDataSet.Dimensions.TableName)
                    col.Alias = col.Column.ColumnName;
                else if (col.Table.TableName == dictionaryDataSet.ElementKinds.TableName)
                    col.Alias = dictionaryDataSet.Dimensions.TableName + "_" + col.Table.TableName + "_" + col.Column.ColumnName;
                else
                    col.Alias = col.Table.TableName + "_" + col.Column.ColumnName;
            }

            // Extra columns with an empty alias get TableName_ColumnName. They are then passed
            // through ReferResultColumns against this method's dataset before being appended to
            // the built-in columns.
            if (xtraResultColumns != null)
            {
                foreach (IResultColumn resCol in xtraResultColumns)
                    if (resCol.Alias == string.Empty)
                        resCol.Alias = resCol.Table.TableName + "_" + resCol.Column.ColumnName;

                DALMaker.ReferResultColumns(dictionaryDataSet, xtraResultColumns, out IResultColumn[] cols);

                resCols.AddRange(cols);
            }

            ICondition[] conditions = null;
            if (xtraConditions != null)
                DALMaker.ReferConditionsColumns(dictionaryDataSet, xtraConditions, out conditions);

            IJoinCriteria[] joins = null;
            if (xtraJoins != null)
                DALMaker.ReferJoins(dictionaryDataSet, xtraJoins, out joins);

            IOrderedCol[] orders = null;
            if (xtraOrderedCols != null)
                DALMaker.ReferOrderColumns(dictionaryDataSet, xtraOrderedCols, out orders);

            // The built-in dictionary join is placed first, and any caller joins, referred to the
            // same dataset, follow it in the request.
            List<IJoinCriteria> allJoins = new List<IJoinCriteria>();
            allJoins.Add(new CJoinCriteria(dictionaryDataSet.Dimensions.ElementKindGuidColumn, dictionaryDataSet.ElementKinds.GuidColumn, SSJoinType.LeftOuter));
            if (joins != null)
                allJoins.AddRange(joins);

            CDALRequest request = new CDALRequest(dictionaryDataSet.Dimensions, dictionaryDataSet, resCols, allJoins.ToArray(), conditions, orders, null, null, ResultSetModifiers.DataReader);

            if (maxRowsCount > 0)
                request.RowsToRetrieve = maxRowsCount;

            IDALResult dalResult = DALFExec.ExecuteCmd(request);
            result.Check(dalResult);

            if (result.Success)
                dimensionsReader = dalResult.DataReader;

            return result;
        }

        private static Common.Defs.IResult _GetDimension(out DREnumerable<CDimension> dimensions, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            dimensions = null;
            DALDataReader reader = null;
            IResult result = _GetDimensionsReader(out reader, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols);
            if (result.Success)
                dimensions = new DREnumerable<CDimension>(reader);

            return result;
        }

        /// <summary>
        /// Wraps the reader in a DREnumerable&lt;CDimension&gt;, which Initialize iterates to get
        /// dimension objects. Disposing the enumerable, and with it the reader, is the caller's
        /// job.
        /// </summary>
        private static Common.Defs.IResult _GetDimensions(out DREnumerable<CDimension> dimensions, int maxRowsCount, IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols)
        {
            dimensions = null;
            DALDataReader reader = null;
            IResult result = _GetDimensionsReader(out reader, maxRowsCount, xtraResultColumns, xtraJoins, xtraConditions, xtraOrderedCols);
            if (result.Success)
                dimensions = new DREnumerable<CDimension>(reader);

            return result;
        }

        /// <summary>
        /// Metoda zwracająca opis wymiaru o określonym identyfikatorze
        /// </summary>
        /// <param name="id">identyfikator szukanego wymiaru</param>
        /// <param name="dimensionRow">wiersz zawierający odczytany z bazy wymiar</param>
        /// <returns></returns>
        private static Common.Defs.IResult _GetDimension(Common.Defs.IIdentifier id, out DataSetClasifications.DimensionsRow dimensionRow, out int elementKindIntId, out int dimensionIdInt)
        {
            // Single-dimension form of the _GetAllDimensions query: same columns and left join,
            // filtered by a condition on the Id and Guid columns, and only the first result row is
            // used. dimensionRow lives in a temporary table; the integer Ids come back through the
            // out parameters, -1 where absent. A missing dimension adds DimensionNotFoundWarning
            // and leaves dimensionRow null.
            dimensionIdInt = -1;
            dimensionRow = null;
            elementKindIntId = -1;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.GettingDimensionById,
                new Common.Defs.CParamValidator("id", id, null, CIdentifier.Empty));
            if (!result.Success)
                return result;

            try
            {
                DataSetClasifications ds = new DataSetClasifications();
                DataSetClasifications.DimensionsDataTable t1 = ds.Dimensions;
                DataSetClasifications.ElementKindsDataTable t2 = ds.ElementKinds;

                IResultColumn[] dimCols = DALMaker.MakeSelectItems(new DataTable[] { t1 });

                IResultColumn[] ekCols = new IResultColumn[] { new CResultColumn(t2.ElementKindIdColumn, "ek_intid") };

                IResultColumn[] resCols = new IResultColumn[dimCols.Length + ekCols.Length];
                dimCols.CopyTo(resCols, 0);
                ekCols.CopyTo(resCols, dimCols.Length);
                dimCols = null;
                ekCols = null;

                IJoinCriteria[] joins = new IJoinCriteria[] { 
                    new CJoinCriteria(t1.ElementKindGuidColumn, t2.GuidColumn, SSJoinType.LeftOuter) };

                ICondition[] cond = new ICondition[] { DALMaker.MakeIdentifierCondition(id, t1.IdColumn, t1.GuidColumn) };
                IDALResult r = DALFExec.ExecuteCmd(new CDALRequest(
                    null, null, resCols, joins, cond,
                    null, null, null, ResultSetModifiers.None));
                result.Check(r);
                if (result.Error)
                    return result;

                System.Data.DataTable dataTable = r.ResultDataSet.Tables["LastJoinRead"];

                if (dataTable.Rows.Count < 1)
                    result.Add(new DimensionNotFoundWarning(id));
                else
                {
                    System.Data.DataRow row = dataTable.Rows[0];

                    // Here ek_intid itself is tested for null. That covers a dimension without a
                    // dictionary as well as a dictionary GUID that has no matching ElementKinds
                    // row.
                    if (!row.IsNull("ek_intid"))
                        elementKindIntId = (int)row["ek_intid"];

                    DataSetClasifications.DimensionsDataTable tempTable = new DataSetClasifications.DimensionsDataTable();
                    Guid Guid = (Guid)row[tempTable.GuidColumn.ColumnName];
                    dimensionIdInt = (int)row[tempTable.IdColumn.ColumnName];
                    String Name = (String)row[tempTable.NameColumn.ColumnName];
                    String DimCLRType = (String)row[tempTable.DimCLRTypeColumn.ColumnName];
                    String Symbol = (String)row[tempTable.SymbolColumn.ColumnName];
                    Guid ElementKindGuid = Guid.Empty;

                    if (!row.IsNull(tempTable.ElementKindGuidColumn.ColumnName))
                        ElementKindGuid = (Guid)row[tempTable.ElementKindGuidColumn.ColumnName];

                    DataSetClasifications.DimensionsRow r1 = tempTable.NewDimensionsRow();
                    r1.DimCLRType = DimCLRType;
                    r1.Guid = Guid;
                    r1.Name = Name;
                    r1.Symbol = Symbol;
                    if (ElementKindGuid == Guid.Empty)
                        r1.SetElementKindGuidNull();
                    else
                        r1.ElementKindGuid = ElementKindGuid;

                    tempTable.AddDimensionsRow(r1);
                    dimensionRow = r1;

                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Metoda zwracająca opis wymiaru o określonym identyfikatorze
        /// </summary>
        /// <param name="id">identyfikator szukanego wymiaru</param>
        /// <param name="dimensionRow">wiersz zawierający dane szukanego wymiaru</param>
        /// <returns></returns>
        public static Common.Defs.IResult GetDimension(Common.Defs.IIdentifier id, out DataSetClasifications.DimensionsRow dimensionRow)
        {
            // Returns the detached typed row built by the worker, without consulting or filling
            // the cache. The integer Ids the worker reads are dropped, so the row's Id column is
            // not filled from the database.
            dimensionRow = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.GettingDimensionById,
                new Common.Defs.CParamValidator("id", id, null, CIdentifier.Empty));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    int elementKindIntId = -1;
                    int dimensionIdInt = -1;

                    result.Check(_GetDimension(id, out dimensionRow, out elementKindIntId, out dimensionIdInt));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Metoda czyta identyfikator wymiaru o zadanym globalnym identyfikatorze.
        /// </summary>
        /// <param name="dimGuid">id wymiaru do odczytania</param>
        /// <param name="dimensionId">identyfikator wynikowy</param>
        /// <returns></returns>
        public static Common.Defs.IResult GetDimensionByGuid(Guid dimGuid, out Common.Defs.IIdentifier dimensionId)
        {
            // Returns the identifier (integer Id and GUID) for a GUID. It uses the cache when
            // possible, otherwise a read of the Dimensions table filtered by the Guid column. A
            // database hit is not added to the cache. A miss adds DimensionNotFoundWarning and
            // leaves dimensionId null.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.GettingDimensionByGuid,
                new Common.Defs.CParamValidator("wantGuid", dimGuid, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IDimension tmp;
                    if (SessionData.Cache.TryGetValue(new CIdentifier(dimGuid), out tmp))
                    {
                        // A new identifier copied from the cached one, so the caller cannot alter
                        // the cache entry's Id through it.
                        dimensionId = new CIdentifier(tmp.Id);
                        return result;
                    }

                    DataSetClasifications.DimensionsDataTable dtResult = new DataSetClasifications.DimensionsDataTable();
                    // Filtered by the Guid column alone; the first row is used when found.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dtResult, new CCondition(dtResult.GuidColumn, dimGuid))));
                    if (result.Success)
                    {
                        if (dtResult.Rows.Count > 0)
                        {
                            dimensionId = new CIdentifier(dtResult[0].Id, dtResult[0].Guid);
                        }
                        else
                            result.Add( new DimensionNotFoundWarning( new CIdentifier(dimGuid)));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        ///<summary>Metoda odczytuje id wymiarów o zadanych globalnych identyfikacjach</summary>
        public static Common.Defs.IResult GetDimensionsIdsByGuids(ICollection<Guid> dimsGuids, out IList<Common.Defs.IIdentifier> dimensionsIds)
        {
            // Resolves many GUIDs at once. Cached ones are answered directly; the rest are fetched
            // in one query with one OR-joined condition per GUID. The list holds cached hits
            // first, then database hits, so it doesn't follow the input order, and unknown GUIDs
            // are simply absent. Example: input a, b, c with b cached and only a in the table
            // gives [b, a].
            Common.Defs.CResult result = Common.Defs.CResult.New(ClasificationsResources.GettingDimensionsIdsByGuids);
            dimensionsIds = new List<Common.Defs.IIdentifier>();

            try
            {
                // Takes the logon lock and then the application state lock; Initialize is not
                // called here. GetDimensionsIdsByElementsGuids takes the same locks in the same
                // order.
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        List<Guid> want = new List<Guid>();
                        foreach (Guid g in dimsGuids)
                        {
                            IDimension tmp;
                            if (SessionData.Cache.TryGetValue(new CIdentifier(g), out tmp))
                            {
                                dimensionsIds.Add(tmp.Id);
                            }
                            else
                            {
                                want.Add(g);
                            }
                        }

                        // With every GUID answered from the cache, no query is made at all.
                        if (want.Count > 0)
                        {
                            DataSetClasifications.DimensionsDataTable dt = new DataSetClasifications.DimensionsDataTable();
                            List<ICondition> conditions = new List<ICondition>();
                            foreach (Guid g in want)
                            {
                                // Each condition is joined with OR, so a dimension matches when
                                // its GUID is any of the wanted ones.
                                conditions.Add(new CCondition(SSLogic.Or, dt.GuidColumn, SSOperationType.Equal, g));
                            }

                            List<IResultColumn> resultCols = new List<IResultColumn> { new CResultColumn(dt.IdColumn), new CResultColumn(dt.GuidColumn) };
                            // Only the Id and Guid columns are selected, which is all the loop
                            // below reads from the typed rows.
                            result.AddAndVerify(DALFExec.ExecuteCmd(new CDALRequest(dt, resultCols, conditions.ToArray(), null, null, null, ResultSetModifiers.None)));
                            foreach (DataSetClasifications.DimensionsRow d in dt.Rows)
                            {
                                dimensionsIds.Add(new CIdentifier(d.Id, d.Guid));
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        ///<summary>Metoda odczytuje id wymiarów o zadanych globalnych identyfikatorach słowników elementów</summary>
        public static Common.Defs.IResult GetDimensionsIdsByElementsGuids(ICollection<Guid> elementsKindGuids, out IList<Common.Defs.IIdentifier> dimensionsIds)
        {
            // Finds the dimensions whose dictionary GUID matches any of the given dictionary
            // GUIDs. It uses one OR-joined condition per GUID and a data reader over the Id and
            // Guid columns. The reader is closed in finally, even if building an identifier
            // throws. Results go neither to nor from the cache.
            Common.Defs.CResult result = Common.Defs.CResult.New(ClasificationsResources.GettingDimensionsIdsByGuids);
            dimensionsIds = new List<Common.Defs.IIdentifier>();

            try
            {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        DataSetClasifications.DimensionsDataTable dt = new DataSetClasifications.DimensionsDataTable();
                        List<ICondition> conditions = new List<ICondition>();
                        foreach (Guid g in elementsKindGuids)
                        {
                            conditions.Add(new CCondition(SSLogic.Or, dt.ElementKindGuidColumn, SSOperationType.Like, g));
                        }

                        List<IResultColumn> resultCols = new List<IResultColumn> { new CResultColumn(dt.IdColumn), new CResultColumn(dt.GuidColumn) };
                        IDALResult dalResult = DALFExec.ExecuteCmd(
                            new CDALRequest(dt, resultCols, conditions.ToArray(), null, null, null, ResultSetModifiers.DataReader));
                        if (dalResult.Success)
                        {
                            DALDataReader reader = dalResult.DataReader;
                            try
                            {
                                while (reader.Read())
                                {
                                    // Columns are looked up by the names "Id" and "Guid", which
                                    // match the two result columns requested above.
                                    IIdentifier id = new CIdentifier(reader.GetInt32(reader.GetOrdinal("Id")), reader.GetGuid(reader.GetOrdinal("Guid")));
                                    dimensionsIds.Add(id);
                                }
                            }
                            finally
                            {
                                reader.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Metoda czyta identyfikator wymiaru o zadanym symbolu
        /// </summary>
        /// <param name="symbol">symbol wymiaru do odczytania</param>
        /// <param name="dimensionId">identyfikator wynikowy</param>
        /// <returns></returns>
        public static Common.Defs.IResult GetDimensionBySymbol(string symbol, out Common.Defs.IIdentifier dimensionId)
        {
            // Looks the symbol up in the database on every call, without the cache. When several
            // rows share the symbol, the first row returned is used. No row gives
            // DimensionNotFoundWarning and a null dimensionId.
            dimensionId = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.GettingDimensionBySymbol,
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty));
            if (!result.Success)
                return result;

            result.Check(Initialize());

            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetClasifications.DimensionsDataTable dtResult = new DataSetClasifications.DimensionsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dtResult, new CCondition(dtResult.SymbolColumn, symbol))));
                    if (result.Success)
                        if (dtResult.Rows.Count > 0)
                            dimensionId = new CIdentifier(dtResult[0].Id, dtResult[0].Guid);
                        else
                            result.Add(new DimensionNotFoundWarning(symbol));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion GetDimension(s) methods

        #region ModifyDimension(s) methods

        /// <summary>
        /// Zmiana zawartości definicji wymiaru
        /// </summary>
        /// <param name="id">identyfikator wymiaru</param>
        /// <param name="symbol">symbol wymiaru</param>
        /// <param name="name">nazwa wymiaru</param>
        /// <param name="elementKindId">identyfikator elementu</param>
        /// <returns></returns>
        public static Common.Defs.IResult ModifyDimension(Common.Defs.IIdentifier id, String symbol, String name, Common.Defs.IIdentifier elementKindId)
        {
            // Overwrites symbol, name and dictionary of an existing dimension and clears its CLR
            // type, because null is passed for the type. elementKindId must therefore be
            // non-empty, or the worker rejects the change. The worker writes the stored Id and
            // GUID back into the id object passed in.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.ModifyDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty),
                new Common.Defs.CParamValidator("id", id, null, CIdentifier.Empty));
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_ModifyDimension(id, symbol, name, elementKindId, null));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Zmiana zawartości definicji wymiaru
        /// </summary>
        /// <param name="id">identyfikator wymiaru</param>
        /// <param name="symbol">symbol wymiaru</param>
        /// <param name="name">nazwa wymiaru</param>
        /// <param name="dimCLRType">typ CLR wymiaru</param>
        /// <returns></returns>
        public static Common.Defs.IResult ModifyDimension(Common.Defs.IIdentifier id, String symbol, String name, Type dimCLRType)
        {
            // Counterpart that sets a CLR type and clears the dictionary link, so dimCLRType must
            // not be null. On the normal path the worker's result object is returned as it is.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.ModifyDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty),
                new Common.Defs.CParamValidator("id", id, null, CIdentifier.Empty));
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    return _ModifyDimension(id, symbol, name, null, dimCLRType);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Zmiana zawartości definicji wymiaru
        /// </summary>
        /// <param name="id">identyfikator wymiaru</param>
        /// <param name="symbol">symbol wymiaru</param>
        /// <param name="name">nazwa wymiaru</param>
        /// <param name="elementKindId">identyfikator elementu</param>
        /// <returns></returns>
        private static Common.Defs.IResult _ModifyDimension(Common.Defs.IIdentifier id, String symbol, String name, Common.Defs.IIdentifier elementKindId, Type dimCLRType)
        {
            // Replaces symbol, name, dictionary GUID and CLR type of one dimension inside a
            // transaction, then sends a Modify notification that refreshes the cache. The change
            // must pass the Modify veto check, which also requires the dimension to exist. A given
            // dictionary must exist too. Having neither a dictionary nor a CLR type is rejected
            // before saving.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.ModifyDimension,
                new Common.Defs.CParamValidator("name", name, null, String.Empty),
                new Common.Defs.CParamValidator("symbol", symbol, null, String.Empty),
                new Common.Defs.CParamValidator("id", id, null, CIdentifier.Empty));
            result.Add(id);
            if (!result.Success)
                return result;

            try
            {
                if (!result.Check(CanChangeDimension( new CancelDimensionChangingEventArgs(id, Common.Defs.DataChangeType.Modify) )))
                    return result;

                IDict dict = null;
                if (!CIdentifier.IsNullOrEmpty(elementKindId))
                {
                    result.Check(FDicts.GetDict(elementKindId, out dict));
                    if (!result.Success)
                        return result;
                }

                using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                {
                    DataSetClasifications.DimensionsDataTable t = new DataSetClasifications.DimensionsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(t, DALMaker.MakeIdentifierCondition(id, t.IdColumn, t.GuidColumn))));

                    if (result.Success)
                    {
                        if (t.Rows.Count > 0)
                        {
                            DataSetClasifications.DimensionsRow r = (DataSetClasifications.DimensionsRow)t.Rows[0];
                            // The caller's identifier object is updated in place with the stored
                            // Id and GUID. A GUID-only identifier thus comes out complete, and the
                            // notification below carries both parts.
                            id.IntId = r.Id;
                            id.GuidId = r.Guid;
                            r.Symbol = symbol;
                            r.Name = name;
                            // A null or empty identifier is written as DBNull.
                            if (!CIdentifier.IsNullOrEmpty(elementKindId))
                                r.ElementKindGuid = elementKindId.GuidId;
                            else
                                r.SetElementKindGuidNull();

                            if (dimCLRType == null)
                                r.DimCLRType = String.Empty;
                            else
                                r.DimCLRType = _ShortAssemblyQualifiedName(dimCLRType);

                            // Checked after the row was changed in memory but before the save.
                            // Returning leaves the scope incomplete and the database unchanged.
                            if (CIdentifier.IsNullOrEmpty(elementKindId) && dimCLRType == null)
                            {
                                result.Add(new DimensionException(id, "Jeden z parametrów: \"elementKindId\", \"dimCLRType\" musi być niepusty."));
                                return result;
                            }

                            // r.Table is the table just read, now holding the changed row, so the
                            // save command writes that row back.
                            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", r.Table)));
                        }
                        else
                            result.Add(new DimensionNotFoundWarning(id));
                    }

                    if (!result.Success)
                        return result;

                    if (result.Success)
                        scope.Complete();
                }

                // The notification object is built from the arguments, not re-read.
                // InvokeDimensionChanged stores a copy of it in the cache with AddOrUpdate,
                // replacing any earlier entry.
                if( result.Success )
                    InvokeDimensionChanged(new DimensionChangedEventArgs(new CDimension()
                    {
                        DimCLRType = dimCLRType,
                        ElementKind = elementKindId,
                        Id = id,
                        Name = name,
                        Symbol = symbol
                    }, Common.Defs.DataChangeType.Modify));                                
            }
            catch (StructsActionCancelledException sace)
            {
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        #endregion ModifyDimension(s) methods

        #region RemoveDimension methods

        /// <summary>
        /// Usunięcie wymiaru z listy wymiarów
        /// </summary>
        /// <remarks>W przypadku, gdy wymiar jest udziałowy w klasyfikacji - zgłaszany jest wyjątek <see cref="DimensionIsUsedException"/> oraz nie następuje usunięcie wymiaru</remarks>
        /// <param name="dimensionId">identyfikator usuwanego wymiaru</param>
        /// <returns></returns>
        public static Common.Defs.IResult RemoveDimension(Common.Defs.IIdentifier dimensionId)
        {
            // Public entry for deleting one dimension. The worker repeats validation and
            // Initialize, and any failure or veto leaves the dimension in place.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DeleteDimension,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    result.Check(_RemoveDimension(dimensionId));
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Usunięcie wymiaru z listy wymiarów
        /// </summary>
        /// <remarks>W przypadku, gdy wymiar jest udziałowy w klasyfikacji - zgłaszany jest wyjątek <see cref="DimensionIsUsedException"/> oraz nie następuje usunięcie wymiaru</remarks>
        /// <param name="dimensionId">identyfikator usuwanego wymiaru</param>
        /// <returns></returns>
        private static Common.Defs.IResult _RemoveDimension(Common.Defs.IIdentifier dimensionId)
        {
            // Deletes one dimension together with its element links and attributes. The order is:
            // Delete veto check (which also needs the row to exist), refusal if any classification
            // uses it, a read of the row, one transaction removing elements and saving the
            // deletion, then the Delete notification that evicts it from the cache.
            // RemoveAllElements runs its own Modify check, so DimensionChanging subscribers see a
            // Modify for the same dimension first.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DeleteDimension,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                if (!result.Check(CanChangeDimension(new CancelDimensionChangingEventArgs(dimensionId, Common.Defs.DataChangeType.Delete))))
                    return result;

                bool dimensionUsed;
                EVRIVIKUtility.Verify(IsDimensionUsed(dimensionId, out dimensionUsed));
                if (dimensionUsed)
                {
                    // Caught below and placed in the result, so the caller receives
                    // DimensionIsUsedException in the result rather than as a throw.
                    throw new DimensionIsUsedException(dimensionId);
                }

                DataSetClasifications.DimensionsDataTable table = new DataSetClasifications.DimensionsDataTable();
                // The row is re-read by identifier so that the deletion below targets the stored
                // row.
                result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, DALMaker.MakeIdentifierCondition(dimensionId, table.IdColumn, table.GuidColumn))));
                if (!result.Success)
                    return result;

                if (table.Rows.Count == 0)
                {
                    result.Add(new DimensionNotFoundWarning(dimensionId));
                    return result;
                }

                // Rows are only marked deleted here. The deletion reaches the database through the
                // save command inside the scope, after the element links are removed.
                foreach (DataSetClasifications.DimensionsRow tempDimRow in table.Rows)
                {
                    tempDimRow.Delete();
                }


                // Element removal and the row deletion share this scope. The dimension row is
                // saved only if removing its elements and attributes succeeded.
                using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                {
                    result.Add(RemoveAllElements(dimensionId));
                    if (result.Success)
                    {
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", table)));
                    }
                    if (result.Success)
                        scope.Complete();
                }


                if (result.Success)
                {
                    InvokeDimensionChanged(new DimensionChangedEventArgs(dimensionId, Common.Defs.DataChangeType.Delete));
                }
            }
            catch (StructsActionCancelledException sace)
            {
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Usunięcie wymiarów z listy wymiarów
        /// </summary>
        /// <param name="dimensionsIds">identyfikatory usuwanych wymiarów</param>
        /// <returns></returns>
        public static Common.Defs.IResult RemoveDimensions(ICollection<Common.Defs.IIdentifier> dimensionsIds)
        {
            // Bulk removal that skips, without any message, dimensions still used by a
            // classification and removes the rest in one transaction. It calls neither Initialize
            // nor the veto checks. The delete conditions use each identifier's integer Id, so
            // identifiers must carry it. Example: ids 5, 7 and 9 with 7 used: links and attributes
            // of 5 and 9 are deleted, then rows with Id 5 or 9, and two notifications follow.
            Common.Defs.CResult result = Common.Defs.CResult.New(ClasificationsResources.DeleteDimensions);

            if (dimensionsIds == null || dimensionsIds.Count <= 0)
                //nic do roboty - wychodzimy z metody
                return result;

            using (TransScope scope = new TransScope(TransactionScopeOption.Required))
            {
                List<Common.Defs.IIdentifier> unusedDimsIds;
                result.AddAndVerify(CheckUnusedDimensionsIds(dimensionsIds, out unusedDimsIds));
                // Nothing left to delete: the scope is completed without writes and the result
                // returned.
                if (unusedDimsIds.Count == 0)
                {
                    scope.Complete();
                    return result;
                }
                result.AddAndVerify(RemoveAllElements(unusedDimsIds));

                DataSetClasifications.DimensionsDataTable table = new DataSetClasifications.DimensionsDataTable();
                List<ICondition> conditions = new List<ICondition>();

                foreach (Common.Defs.IIdentifier dimId in unusedDimsIds)
                {
                    // One equality per integer Id joined by OR, for example Id = 5 OR Id = 9.
                    conditions.Add(new CCondition(SSLogic.Or, table.IdColumn, SSOperationType.Equal, dimId.IntId));
                }

                result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(table, conditions.ToArray())));

                scope.Complete();

                // Delete notifications are raised after Complete but still inside the using block,
                // one per removed id; each evicts that id from the cache.
                foreach (var dimId in unusedDimsIds)
                {
                    InvokeDimensionChanged(new DimensionChangedEventArgs(dimId, Common.Defs.DataChangeType.Delete));
                }
            }

            return result;
        }

        /// <summary>
        /// Funkcja wyszukuje przekazane na wejscie wymiary, które nie są używane w systemie.
        /// </summary>
        /// <param name="dimensionsIds">identyfikatory sprawdzanych wymiarów</param>
        /// <param name="unusedDimsIds">identyfikatory wymiarów, które nie są używane</param>
        private static Common.Defs.IResult CheckUnusedDimensionsIds(ICollection<Common.Defs.IIdentifier> dimensionsIds, out List<Common.Defs.IIdentifier> unusedDimsIds)
        {
            // Returns the subset of the given identifiers not referenced by any classification.
            // One query reads DimensionsId from ClasificationDims joined with Dimensions, filtered
            // by OR-joined equality on each integer Id. Input identifiers whose IntId is not among
            // the results are returned in input order. Example: input 5, 7, 9 with rows for 7
            // gives 5 and 9.
            Common.Defs.CResult result = Common.Defs.CResult.New("Sprawdzanie nieużywanych wymiarów");
            unusedDimsIds = new List<Common.Defs.IIdentifier>();
            try
            {
                DataSetClasifications.ClasificationDimsDataTable table = new DataSetClasifications.ClasificationDimsDataTable();
                DataSetClasifications.DimensionsDataTable dimTable = new DataSetClasifications.DimensionsDataTable();
                List<IResultColumn> resCols = new List<IResultColumn> { new CResultColumn(table.DimensionsIdColumn) };
                List<ICondition> conditions = new List<ICondition>();
                foreach (Common.Defs.IIdentifier dimId in dimensionsIds)
                {
                    conditions.Add(new CCondition(SSLogic.Or, table.DimensionsIdColumn, SSOperationType.Equal, dimId.IntId));
                }
                List<IJoinCriteria> joins = new List<IJoinCriteria> { new CJoinCriteria(dimTable.IdColumn, table.DimensionsIdColumn, SSJoinType.LeftInner) };

                var dalResult = DALFExec.ExecuteCmd(new CDALRequest("EVRIVIKReservedMultiEntityRead", table, null, resCols, joins, conditions, null, null, null, ResultSetModifiers.None));
                result.AddAndVerify(dalResult);


                DataTable dataTable = dalResult.ResultDataSet.Tables["LastJoinRead"];

                List<int> usedDims = new List<int>();

                foreach (DataRow row in dataTable.Rows)
                    usedDims.Add(Convert.ToInt32(row[0]));

                // Comparison is by IntId only; GUIDs of the input identifiers play no part.
                unusedDimsIds.AddRange(dimensionsIds.Where(d => !usedDims.Contains(d.IntId)));
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #endregion RemoveDimension methods

        /// <summary>
        /// Metoda zwraca informację czy dim o zadanym Id (nie mylic z Guid) istnieje.
        /// </summary>
        /// <param name="dimId">Id (nie mylic z Guid)</param>
        /// <param name="exists"></param>
        /// <returns></returns>
        public static Common.Defs.IResult DimensionExists(Common.Defs.IIdentifier dimId, out bool exists)
        {
            // Reports whether a row matches the identifier, using a condition built from the Id
            // and Guid columns. Validation and initialisation run first, and exists stays false on
            // any failure.
            exists = false;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.DimensionExists",
                new Common.Defs.CParamValidator("dimensionId", dimId, !CIdentifier.IsNullOrEmpty(dimId)));
            if (!result || !result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    exists = _DimensionExists(dimId);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Existence check shared by CanChangeDimension and Save; it takes no lock and does not
        /// call Initialize. It reads the matching rows and reports whether any came back. The
        /// read's result is passed to EVRIVIKUtility.Verify rather than returned.
        /// </summary>
        private static bool _DimensionExists(Common.Defs.IIdentifier dimId)
        {
            DataSetClasifications.DimensionsDataTable dimDT = new DataSetClasifications.DimensionsDataTable();
            EVRIVIKUtility.Verify(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dimDT, DALMaker.MakeIdentifierCondition(dimId, dimDT.IdColumn, dimDT.GuidColumn))));
            return dimDT.Rows.Count > 0;
        }


        /// <summary>
        /// Adapter with the IIdentifiable signature used by the FConflicts registration. An
        /// argument that is not an IDimension becomes null, which Save's validation rejects.
        /// </summary>
        private static IResult _SaveDimension(IIdentifiable dim)
        {
            return Save(dim as IDimension);
        }

        /// <summary>
        /// Metoda tworzy/modyfikuje obiekt wymiaru
        /// Parametr id obiektu nie musi być podany jeżeli chcemy utworzyć nowy obiekt.
        /// Jeżeli podamy identyfikator, który nie istnieje, stworzony zostanie nowy rekord w DB 
        /// z takim identyfikatorem.
        /// Metodę możemy używać do importu klasyfikacji.
        /// </summary>
        /// <param name="dimension"></param>
        /// <returns></returns>
        [Obsolete("Proszę używać metody Save(IDimension dimension)")]
        [ObsoleteFrom("10.1.6.0")]
        public static Common.Defs.IResult Save(ref CDimension dimension)
        {
            // Forwards to Save(IDimension). The ref variable is not reassigned, but Save may
            // replace the object's Id.
            return Save(dimension);
        }

        /// <summary>
        /// Metoda tworzy/modyfikuje obiekt <see cref="IDimension"/>
        /// </summary>
        /// <remarks>Parametr id obiektu nie musi być podany jeżeli chcemy utworzyć nowy obiekt.
        /// Jeżeli podamy identyfikator, który nie istnieje, stworzony zostanie nowy rekord w DB i zostanie mu przypisany identyfikator podany w obiekcie <see cref="IDimension"/>
        /// Metodę możemy używać do importu klasyfikacji.</remarks>
        public static Common.Defs.IResult Save(IDimension dimension)
        {
            // Upserts a dimension. An identifier matching an existing row leads to
            // _ModifyDimension with the object's fields, which also fills that Id in place.
            // Otherwise a row is inserted under the object's GUID: a null Id gets a new
            // identifier, an empty GUID a fresh one. After the insert, Id becomes a copy of the
            // new row's identifier. Example: Id (0, Empty) with no row gets GUID g and becomes
            // (new Id, g).
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.Save",
                new Common.Defs.CParamValidator("dimension", dimension, dimension != null && !string.IsNullOrEmpty(dimension.Name) && !string.IsNullOrEmpty(dimension.Symbol)));
            if (!result || !result.Check(Initialize()))
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {

                    // An empty Id skips the existence check and always leads to an insert.
                    if (!CIdentifier.IsNullOrEmpty(dimension.Id) && _DimensionExists(dimension.Id))
                    {
                        result.Add(_ModifyDimension(dimension.Id, dimension.Symbol, dimension.Name, dimension.ElementKind, dimension.DimCLRType));
                    }
                    else
                    {
                        if (dimension.Id == null)
                            dimension.Id = new CIdentifier(Guid.NewGuid());

                        Guid emptyId = System.Guid.Empty;
                        if (emptyId.Equals(dimension.Id.GuidId))
                            dimension.Id.GuidId = Guid.NewGuid();

                        IIdentifier newId = null;
                        // addElements is false here, so saving a dictionary-backed dimension does
                        // not link the dictionary's elements.
                        result.Add(_AddDimension(dimension.Name, dimension.Symbol, dimension.Id.GuidId, dimension.ElementKind, false, dimension.DimCLRType, out newId));
                        if (result.Success)
                            dimension.Id = new CIdentifier(newId);
                    }
                    
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        #region GetDimension Elements methods

        /// <summary>
        /// Metoda zwraca zbiór identyfikatorów elementów należących do danego wymiaru
        /// </summary>
        /// <param name="dimensionId">identyfikator wymiaru dla którego pobrane mają być jego elementy</param>
        /// <param name="elements">zbiór identyfikatorów elementów należących do wymiaru</param>
        /// <returns></returns>
        public static Common.Defs.IResult GetElements(Common.Defs.IIdentifier dimensionId, out IList<Common.Defs.IIdentifier> elements)
        {
            // Reads the dimension's link rows from DimensionElements by its integer Id and returns
            // the elements' integer Ids. Each is paired with Guid.Empty, because the link rows are
            // not joined to Elements. Once the lock is taken, elements is a list even if the read
            // fails.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionsGetElements,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            elements = null;
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    elements = new List<Common.Defs.IIdentifier>();
                    DataSetClasifications.DimensionElementsDataTable table = new DataSetClasifications.DimensionElementsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.DimensionIdColumn, dimensionId.IntId))));

                    for (int i = 0; i < table.Count; i++)
                    {
                        elements.Add(new CIdentifier(table[i].ElementId, Guid.Empty));
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        public static Common.Defs.IResult GetElements(Common.Defs.IIdentifier dimensionId, out DataSetClasifications.ElementsDataTable elements)
        {
            // Returns full element rows: Elements joined with DimensionElements on ElementId,
            // filtered by the dimension's integer Id. The joined "LastJoinRead" table is merged
            // into a new typed ElementsDataTable. On a failed request the table stays empty and
            // the failure is in the result.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionsGetElements2,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            elements = null;
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    elements = new DataSetClasifications.ElementsDataTable();
                    DataSetClasifications dataSet = new DataSetClasifications();
                    IDALResult dalResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(
                        dataSet.Elements,
                        DALMaker.MakeSelectItems(new DataTable[] { dataSet.Elements }, new DataTable[] { dataSet.DimensionElements }),
                        new IJoinCriteria[] { new CJoinCriteria(new DataColumn[] { dataSet.Elements.ElementIdColumn }, new DataColumn[] { dataSet.DimensionElements.ElementIdColumn }, SSJoinType.LeftInner) },
                        new ICondition[] { new CCondition(dataSet.DimensionElements.DimensionIdColumn, dimensionId.IntId) },
                        null,
                        null));

                    if (dalResult.Success)
                    {
                        DataTable dataTable = dalResult.ResultDataSet.Tables["LastJoinRead"];
                        elements.Merge(dataTable);
                    }
                    result.Check(dalResult);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Metoda sprawdza czy wymiar zawiera przynajmniej jeden element
        /// </summary>
        /// <param name="dimensionId">identyfikator wymiaru</param>
        /// <param name="bContainsAnyElements">wartość określająca czy wymiar zawiera jakikolwiek element</param>
        /// <returns></returns>
        public static Common.Defs.IResult ContainsAnyElements(Common.Defs.IIdentifier dimensionId, out bool bContainsAnyElements)
        {
            // Loads the whole element id list through GetElements and checks its count; any
            // failure leaves the flag false. GetElements repeats the validation and Initialize
            // calls.
            bContainsAnyElements = false;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionsContainsAnyElements,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    IList<Common.Defs.IIdentifier> elements = null;
                    result.Add(GetElements(dimensionId, out elements));
                    if (result.Success && elements != null)
                        bContainsAnyElements = elements.Count > 0;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #region AddElement methods

        /// <summary>
        /// Metoda dodaje element do wymiaru. Dodatkowo uzupełniony zostanie atrybut wymiaru na jego wartość.
        /// Gdy element o określonym identyfikatorze nie istnieje, zgłaszany jest wyjątek <see cref="ElementException"/>
        /// Gdy element o określonym identyfikatorze jest już dodany do wymiaru, nie następuje dodanie elementu.
        /// </summary>
        /// <param name="dimensionId">identyfikator wymiaru</param>
        /// <param name="elementId">identyfikator elementu</param>
        /// <returns></returns>
        public static Common.Defs.IResult AddElement(Common.Defs.IIdentifier dimensionId, Common.Defs.IIdentifier elementId)
        {
            // Generates new random GUIDs for the link row and for its attribute.
            return AddElement(dimensionId, elementId, Guid.NewGuid(), Guid.NewGuid());
        }

        ///<summary>Metoda dodaje element do wymiaru, (parametr dimElementId), parametr dimAttributeGuid opcjonalny</summary>
        public static Common.Defs.IResult AddElement(Common.Defs.IIdentifier dimensionId, Common.Defs.IIdentifier elementId, Guid dimElementGuid, Guid dimAttributeGuid)
        {
            // Links one existing element to a dimension. In the same transaction it creates a
            // dimension attribute named "Atrybut", symbol "AT", whose value is the element's GUID.
            // The dimension must pass a Modify veto check and the element must be readable. An
            // already linked element leaves the call successful without writing. Both identifiers
            // are used by their integer parts, and no DimensionChanged notification is raised.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionAddElement,
                new Common.Defs.CParamValidator("dimAttributeGuid", dimAttributeGuid, Guid.Empty),
                new Common.Defs.CParamValidator("elementId", elementId, null),
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (!result.Check(CanChangeDimension(new CancelDimensionChangingEventArgs(dimensionId, Common.Defs.DataChangeType.Modify))))
                        return result;

                    IElement elementExists = null;
                    result.Add(FElements.GetElement(elementId, out elementExists));
                    // A read that succeeds but yields no element is also reported, as
                    // ElementException.
                    if (!result.Success || elementExists == null)
                    {
                        result.Add(new ElementException(elementId, EVRIVIKUtility.FormatString("Nie udało się odczytac elementu {0}", elementId.ToString())));
                        return result;
                    }

                    bool bContains = false;
                    // A failed containment check skips the insert; its error is already in the
                    // result.
                    result.Add(ContainsElement(dimensionId, elementId, out bContains));
                    if (result.Success && !bContains)
                    {
                        // wiersz nie istnieje
                        using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                        {
                            DataSetClasifications.DimensionElementsDataTable t = new DataSetClasifications.DimensionElementsDataTable();
                            DataSetClasifications.DimensionElementsRow r = t.NewDimensionElementsRow();
                            r.DimensionId = dimensionId.IntId;
                            r.ElementId = elementId.IntId;
                            // dimElementGuid becomes the link row's own GUID, which
                            // DimensionElementsExists looks up.
                            r.Guid = dimElementGuid;

                            t.Rows.Add(r);
                            // The attribute insert runs after the link save regardless of its
                            // outcome. Only the final Success test decides whether the scope is
                            // completed, so it completes only when both succeeded.
                            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", t)));

                            IIdentifier dimAttrId = null;
                            // The attribute holds the element's GUID as its value; RemoveElement
                            // later finds the attribute through that GUID.
                            result.Add(FDimAttributes.Add(dimAttributeGuid, "Atrybut", "AT", elementExists.Id.GuidId, dimensionId, out dimAttrId));

                            if (result.Success)
                                scope.Complete();
                        }
                    }
                }
            }
            catch (StructsActionCancelledException sace)
            {
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Dodanie do wymiaru wielu elementów ze słownika
        /// </summary>
        /// <param name="dimensionId"></param>
        /// <param name="elementKindId"></param>
        /// <returns></returns>
        public static Common.Defs.IResult AddElementsFromElementKind(Common.Defs.IIdentifier dimensionId, Common.Defs.IIdentifier elementKindId)
        {
            // Links every element of a dictionary not yet linked to the dimension, each with a new
            // link GUID and an "Atrybut"/"AT" attribute holding the element's GUID. The element
            // read left-joins DimensionElements restricted to this dimension and keeps rows whose
            // link GUID is null, meaning unlinked elements. Example: elements A, B, C with B
            // linked yields rows for A and C; running it again adds nothing.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionAddElementsFromElementKind,
                new Common.Defs.CParamValidator("elementKindId", elementKindId, null),
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (!result.Check(CanChangeDimension(new CancelDimensionChangingEventArgs(dimensionId, Common.Defs.DataChangeType.Modify))))
                        return result;

                    DataSetClasifications.DimensionElementsDataTable t1 = new DataSetClasifications.DimensionElementsDataTable();
                    DataSetClasifications.ElementsDataTable t2 = new DataSetClasifications.ElementsDataTable();
                    
                    DREnumerable<CElement> elements = null;
                    result.Add(FElements.GetElements(out elements,
                        elementKindId,
                        new IJoinCriteria[] { new CJoinCriteria(t2.ElementIdColumn, t1.ElementIdColumn, SSJoinType.LeftOuter, new CCondition(t1.DimensionIdColumn, dimensionId.IntId)) },
                        null,
                        new ICondition[] { new CCondition(t1.GuidColumn, SSOperationType.IsNull, DBNull.Value) },
                        -1));
                    if (!result.Success || elements == null)
                        return result;

                    DataSetClasifications.DimensionElementsDataTable elementsToAdd = new DataSetClasifications.DimensionElementsDataTable();
                    DataSetClasifications.DimAttributesDataTable atributesToAdd = new DataSetClasifications.DimAttributesDataTable();
                    List<CElement> elementsList = new List<CElement>();
                    // The element enumerable is disposed once every row has been copied into the
                    // two tables, before any write starts.
                    using (elements)
                    {
                        foreach (CElement element in elements)
                        {
                            DataSetClasifications.DimensionElementsRow dsRow = elementsToAdd.NewDimensionElementsRow();
                            dsRow.DimensionId = dimensionId.IntId;
                            dsRow.ElementId = element.Id.IntId;
                            // Each link and attribute gets a fresh GUID here, whereas AddElement
                            // lets the caller supply them.
                            dsRow.Guid = Guid.NewGuid();
                            elementsToAdd.AddDimensionElementsRow(dsRow);

                            DataSetClasifications.DimAttributesRow dimAttrRow = atributesToAdd.NewDimAttributesRow();
                            dimAttrRow.Guid = Guid.NewGuid();
                            dimAttrRow.Name = "Atrybut";
                            dimAttrRow.Symbol = "AT";
                            dimAttrRow.AttributeValue = element.Id.GuidId;
                            dimAttrRow.DimensionId = dimensionId.IntId;
                            atributesToAdd.AddDimAttributesRow(dimAttrRow);

                            elementsList.Add(new CElement(element));
                        }
                    }
                    
                    if (!result.Success)
                        return result;

                    // Links are saved before attributes, and the attribute save is skipped when
                    // the link save failed. The scope completes only when both succeed.
                    using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                    {
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", elementsToAdd)));
                        if (result.Success)
                            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", atributesToAdd)));

                        if (result.Success)
                            scope.Complete();
                    }
                }
            }
            catch (StructsActionCancelledException sace)
            {
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion AddElement methods

        #region RemoveElements methods

        /// <summary>
        /// Metoda usuwa element z wymiaru.
        /// </summary>
        /// <remarks>Nie jest zgłaszany wyjątek gdy element pomiedzy wymiarami nie istnieje</remarks>
        /// <param name="dimensionId">identyfikator wymiaru</param>
        /// <param name="elementId">identyfikator elementu</param>
        /// <returns></returns>
        public static Common.Defs.IResult RemoveElement(Common.Defs.IIdentifier dimensionId, Common.Defs.IIdentifier elementId)
        {
            // Unlinks one element from a dimension and deletes the attribute created with the
            // link, found by dimension and element GUID. A missing link is not an error. A missing
            // element ends the call before any write, because its GUID is needed to find the
            // attribute.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionRemoveElement,
                new Common.Defs.CParamValidator("elementId", elementId, null),
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (!result.Check(CanChangeDimension(new CancelDimensionChangingEventArgs(dimensionId, Common.Defs.DataChangeType.Modify))))
                        return result;

                    DataSetClasifications.DimensionElementsDataTable t = new DataSetClasifications.DimensionElementsDataTable();
                    // Filtered by both integer Ids; the rows found are used inside the scope
                    // below.
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(t, new CCondition(t.DimensionIdColumn, dimensionId.IntId), new CCondition(t.ElementIdColumn, elementId.IntId))));

                    IElement element = null;
                    result.Add(FElements.GetElement(elementId, out element));
                    // A not-found warning for the element stops the call even though the result is
                    // otherwise successful.
                    if (!result.Success || result.HasWarnings(true, typeof(ObjectNotFoundWarning)))
                        return result;

                    using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                    {
                        if (t.Count > 0)
                        {
                            // Only the first matching link row is deleted and saved.
                            t[0].Delete();
                            result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", t)));
                        }

                        DataSetClasifications.DimAttributesRow dimAttribute = null;
                        // The attribute is looked up by dimension and element GUID. When none
                        // exists nothing is deleted, and the call can still succeed.
                        result.Add(FDimAttributes.GetDimAttribute(dimensionId, element.Id.GuidId, out dimAttribute));
                        if (result.Success && dimAttribute != null)
                            result.Add(FDimAttributes.DeleteDimAttribute(new CIdentifier(dimAttribute.Id, dimAttribute.Guid)));

                        if (result.Success)
                            scope.Complete();
                    }
                }
            }
            catch (StructsActionCancelledException sace)
            {
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        /// <summary>
        /// Metoda usuwa wszystkie elementy z wymiaru
        /// </summary>
        /// <param name="dimensionId">identyfikator wymiaru</param>
        /// <returns></returns>
        public static Common.Defs.IResult RemoveAllElements(Common.Defs.IIdentifier dimensionId)
        {
            // Deletes all link rows of a dimension and then its dimension attributes, in one
            // transaction, after a Modify veto check. _RemoveDimension calls it inside its own
            // scope, so these deletions commit together with the dimension row.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionRemoveAllElements,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;

            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    if (!result.Check(CanChangeDimension(new CancelDimensionChangingEventArgs(dimensionId, Common.Defs.DataChangeType.Modify))))
                        return result;

                    DataSetClasifications.DimensionElementsDataTable t = new DataSetClasifications.DimensionElementsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(t, new CCondition(t.DimensionIdColumn, dimensionId.IntId))));
                    if (!result.Success)
                        return result;

                    // DataRow.Delete on an Unchanged row only marks it Deleted and keeps it in
                    // Rows. For rows loaded in that state, the forward index loop therefore visits
                    // every row.
                    for (int i = 0; i < t.Rows.Count; i++)
                    {
                        t.Rows[i].Delete();
                    }

                    using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                    {
                        result.Add(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", t)));
                        // Attributes are removed only after the link rows were saved successfully.
                        if (result.Success)
                            result.Add(FDimAttributes.DeleteDimAttributes(dimensionId));
                        if (result.Success)
                            scope.Complete();
                    }
                }
            }
            catch (StructsActionCancelledException sace)
            {
                result.AddInfo(sace.Message);
                result.Add(sace);
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }


        private static Common.Defs.IResult RemoveAllElements(ICollection<Common.Defs.IIdentifier> dimensionsIds)
        {
            // Bulk form used by RemoveDimensions. One delete request with OR-joined conditions on
            // the integer Ids removes the link rows, then the attributes of the same dimensions
            // are removed, all in one Required scope. No veto check or Initialize happens here.
            Common.Defs.CResult result = Common.Defs.CResult.New(ClasificationsResources.DimensionsRemoveAllElements);

            try
            {
                using (TransScope scope = new TransScope(TransactionScopeOption.Required))
                {
                    DataSetClasifications.DimensionElementsDataTable t = new DataSetClasifications.DimensionElementsDataTable();
                    List<ICondition> conditions = new List<ICondition>();
                    foreach (var dimId in dimensionsIds)
                    {
                        conditions.Add(new CCondition(SSLogic.Or, t.DimensionIdColumn, SSOperationType.Equal, dimId.IntId));
                    }

                    result.AddAndVerify(DALFExec.ExecuteCmd(new CDALDeleteRequest(t, conditions.ToArray())));
                    result.AddAndVerify(FDimAttributes.DeleteDimsAttributes(dimensionsIds));
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion RemoveElements methods

        /// <summary>
        /// Metoda zwraca informację czy zadany element należy do wymiaru
        /// </summary>
        /// <param name="dimensionId">identyfikator wymiaru</param>
        /// <param name="elementId">identyfikator elementu</param>
        /// <param name="contains">wartość logiczna informująca czy element należy do wymiaru</param>
        /// <returns></returns>
        public static Common.Defs.IResult ContainsElement(Common.Defs.IIdentifier dimensionId, Common.Defs.IIdentifier elementId, out bool contains)
        {
            // Tests for a link row with both integer Ids. AddElement uses it to skip elements that
            // are already linked.
            contains = false;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionContainsElement,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null),
                new Common.Defs.CParamValidator("elementId", elementId, null));
            if (!result.Success)
                return result;
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetClasifications.DimensionElementsDataTable t = new DataSetClasifications.DimensionElementsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(t, new CCondition(t.DimensionIdColumn, dimensionId.IntId), new CCondition(t.ElementIdColumn, elementId.IntId))));
                    if (!result.Success)
                        return result;

                    contains = t.Rows.Count != 0;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            return result;
        }

        #endregion GetDimension Elements methods

        /// <summary>
        /// Metoda sprawdza czy istnieje wiersz w tablicy DimensionElements o zadanym ID GUID (nie mylic z ID).
        /// </summary>
        /// <param name="guidToFind">guid który ma zostać odnaleziony</param>
        /// <param name="exists">znaleziono takiego guida?</param>
        /// <returns></returns>
        public static Common.Defs.IResult DimensionElementsExists(Guid guidToFind, out bool exists)
        {
            // Looks for a link row by the row's own GUID (the value AddElement stores from
            // dimElementGuid), not by dimension or element.
            exists = false;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.DimensionElementsExists",
                new Common.Defs.CParamValidator("guidToFind", guidToFind, Guid.Empty));
            if (!result.Success)
                return result;
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    DataSetClasifications.DimensionElementsDataTable dataTable = new DataSetClasifications.DimensionElementsDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable, new CCondition(dataTable.GuidColumn, guidToFind))));
                    if (!result.Success)
                        return result;

                    exists = dataTable.Rows.Count > 0;
                    return result;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Metoda służąca do odczytu atrybutów wymiaru
        /// </summary>
        /// <param name="dimensionId"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static Common.Defs.IResult GetDimAttributes(Common.Defs.IIdentifier dimensionId, out DataSetClasifications.DimAttributesDataTable table)
        {
            // Reads all attribute rows of the dimension by its integer Id into a new typed table.
            // Once the lock is taken, table is non-null even when the read fails.
            table = null;
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate(ClasificationsResources.DimensionGetDimAttributes,
                new Common.Defs.CParamValidator("dimensionId", dimensionId, null));
            if (!result.Success)
                return result;
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    table = new DataSetClasifications.DimAttributesDataTable();
                    result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(table, new CCondition(table.DimensionIdColumn, dimensionId.IntId))));
                    if (result.Error)
                        return result;

                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Metoda pomocnicza konwertuje DataTable do Dimensions.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="dimensions"></param>
        private static Common.Defs.IResult convertDataTableToDimensionsObject(
            DataSetClasifications.DimensionsDataTable dataTable,
            out IDimension[] dimensions)
        {
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("FDimensions.convertDataTableToDimensionsObject",
                new Common.Defs.CParamValidator("dataTable", dataTable, null));

            dimensions = null;
            if (!result.Success)
                return result;
            result.Check(Initialize());
            if (!result.Success)
                return result;

            try
            {
                // DimAttributes
                DataSetClasifications.DimAttributesDataTable dataTableTemp = new DataSetClasifications.DimAttributesDataTable();
                result.Add(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTableTemp, null)));
                if (result.Error)
                    return result;

                dimensions = new IDimension[dataTable.Count];
                for (int i = 0; i < dataTable.Count; i++)
                {
                    DataSetClasifications.DimensionsRow row = (DataSetClasifications.DimensionsRow)
                        dataTable.Rows[i];

                    System.Data.DataRow[] dimAttributeRows = dataTableTemp.Select(EVRIVIKUtility.FormatString("dimensionId={0}", row.Id));

                    List<IDimAttribute> dimAttributes = new List<IDimAttribute>();
                    foreach (System.Data.DataRow dimAttributeRow in dimAttributeRows)
                    {
                        DataSetClasifications.DimAttributesRow dataRow = dimAttributeRow as DataSetClasifications.DimAttributesRow;
                        if (dataRow != null)
                        {
                            dimAttributes.Add(new CDimAttribute(dataRow.Id, dataRow.Name, dataRow.Symbol, dataRow.AttributeValue, new CIdentifier(dataRow.DimensionId, Guid.NewGuid())));
                        }
                    }

                    if (row.IsElementKindGuidNull())
                        dimensions[i] = new CDimension(row.Id, row.Guid, row.Name, row.Symbol, dimAttributes, CIdentifier.Empty, null);
                    else
                        dimensions[i] = new CDimension(row.Id, row.Guid, row.Name, row.Symbol, dimAttributes, new CIdentifier(row.ElementKindGuid), null);
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }

        /// <summary>
        /// Replikacja wymiarów nie jest obsługiwana.
        /// </summary>
        /// <param name="execInfo"></param>
        /// <returns></returns>
        public static IResult ReplicateEx(out Lorvomex.Common.DAL.IReplicationExecuteInfo execInfo)
        {
            throw new Common.Defs.EVRIVIKNotImplementedException();
        }


        #region Change notification

        /// <summary>
        /// Informuje o zmianie wymiaru
        /// </summary>
        public static event Common.Defs.ResultEventHandler<DimensionChangedEventArgs> DimensionChanged
        {
            // Subscribers are kept in the per-session list rather than a delegate field, so each
            // session has its own. Null is ignored. An equal delegate subscribed twice is refused;
            // the exception is caught and handed to EVRIVIKUtility.Verify.
            add
            {
                if (value != null)
                    try
                    {
                        lock (SessionData.DimensionChangedHandlers)
                        {
                            if (SessionData.DimensionChangedHandlers.Contains(value))
                                throw new DimensionHandlerAlreadyRegisteredException(CIdentifier.Empty);
                            SessionData.DimensionChangedHandlers.Add(value);
                        }
                    }
                    catch (Exception e)
                    {
                        EVRIVIKUtility.Verify(new Common.Defs.CResult("RegisterForDimensionChanged", e));
                    }
            }
            // Removing a delegate that is not subscribed produces
            // DimensionHandlerNotRegisteredWarning, handled the same way as in add.
            remove
            {
                if (value != null)
                    try
                    {
                        lock (SessionData.DimensionChangedHandlers)
                        {
                            if (SessionData.DimensionChangedHandlers.Contains(value))
                                SessionData.DimensionChangedHandlers.Remove(value);
                            else
                                throw new DimensionHandlerNotRegisteredWarning(CIdentifier.Empty);
                        }
                    }
                    catch (Exception e)
                    {
                        EVRIVIKUtility.Verify(new Common.Defs.CResult("UnregisterFromDimensionChanged", e));
                    }
            }
        }


        /// <summary>
        /// Metoda wywołuje metody handlerów metody <see cref="DimensionChanged"/>
        /// </summary>
        /// <param name="args">argumenty zmiany wymiaru</param>
        private static IResult InvokeDimensionChanged(DimensionChangedEventArgs args)
        {
            // Dispatches a completed change. DimensionChanged subscribers are started first, then
            // the cache is updated and the legacy event for the change type is raised. Add uses
            // Cache.Add and Modify AddOrUpdate, both with a copy of the dimension; Delete removes
            // the entry by identifier. Local operations and notifications from other sessions both
            // come through here, so the cache follows either.
            Common.Defs.CResult result = Common.Defs.EVRIVIKParamsValidator.Validate("InvokeDimensionChanged",
                new Common.Defs.CParamValidator("args", args, null));
            if (!result)
                return result;

            try
            {
                result.Check(Common.Defs.HandlersInvoker.BeginInvoke(
                    SessionData.DimensionChangedHandlers, 
                    null, 
                    args));

                // Change types other than Add, Modify and Delete leave the cache and legacy events
                // untouched.
                switch (args.ChangeType)
                {
                    case Common.Defs.DataChangeType.Add:
                        SessionData.Cache.Add(new CDimension(args.Dimension));
                        result.Check(Common.Defs.HandlersInvoker.BeginInvoke(
                            SessionData.AddedDimensionHandlers, 
                            null, 
                            new AddedDimensionEventArgs(args.Dimension)));
                        break;
                    case Common.Defs.DataChangeType.Modify:
                        SessionData.Cache.AddOrUpdate(new CDimension(args.Dimension));
                        result.Check(Common.Defs.HandlersInvoker.BeginInvoke(
                            SessionData.ModifiedDimensionHandlers, 
                            null, 
                            new ModifiedDimensionEventArgs(args.Dimension)));
                        break;
                    case Common.Defs.DataChangeType.Delete:
                        // Delete notifications carry only the identifier, so the cache entry is
                        // removed by Id.
                        SessionData.Cache.Remove(args.Id);
                        result.Check(Common.Defs.HandlersInvoker.BeginInvoke(
                            SessionData.RemovedDimensionHandlers, 
                            null, 
                            new RemovedDimensionEventArgs(args.Id)));
                        break;
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }
            return result;
        }



        /// <summary>
        /// Informuje o przed upłynięciem modyfikacji wymiaru
        /// </summary>
        public static event EventHandler<CancelDimensionChangingEventArgs> DimensionChanging
        {
            // Same registration rules as DimensionChanged. After Deinitialize the list is null
            // until the next Initialize recreates it.
            add
            {
                if (value != null)
                    try
                    {
                        lock (SessionData.DimensionChangingHandlers)
                        {
                            if (SessionData.DimensionChangingHandlers.Contains(value))
                                throw new DimensionHandlerAlreadyRegisteredException(CIdentifier.Empty);
                            SessionData.DimensionChangingHandlers.Add(value);
                        }
                    }
                    catch (Exception e)
                    {
                        EVRIVIKUtility.Verify(new Common.Defs.CResult
            ("RegisterForDimensionChanging", e));
                    }
            }
            remove
            {
                if (value != null)
                    try
                    {
                        lock (SessionData.DimensionChangingHandlers)
                        {
                            if (SessionData.DimensionChangingHandlers.Contains(value))
                                SessionData.DimensionChangingHandlers.Remove(value);
                            else
                                throw new DimensionHandlerNotRegisteredWarning(CIdentifier.Empty);
                        }
                    }
                    catch (Exception e)
                    {
                        EVRIVIKUtility.Verify(new Common.Defs.CResult("UnregisterFromDimensionChanging", e));
                    }
            }
        }

        /// <summary>
        /// Sprawdza, czy można kasować/modyfikować/dodawać wymiar (zarówno w definicji jak i w wynikach sumowania)
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static Common.Defs.IResult CanChangeDimension(CancelDimensionChangingEventArgs args)
        {
            // Shorthand that also turns an args object marked as cancelled into a
            // DimensionChangeCancelledException in the result.
            return CanChangeDimension(args, true);
        }

        /// <summary>
        /// Sprawdza, czy można kasować/modyfikować/dodawać wymiar (zarówno w definicji jak i w wynikach sumowania)
        /// </summary>
        public static Common.Defs.IResult CanChangeDimension(CancelDimensionChangingEventArgs args, bool addExceptionToResult)
        {
            // Runs the veto check for args.DimensionId and args.ChangeType. Handler vetoes come
            // back as StructsActionCancelledException in the result. An exception thrown by the
            // check, such as one for a non-existent dimension, is added to the result and also
            // cancels args with its message.
            Common.Defs.CResult result = new Common.Defs.CResult("CanChangeDimension");
            try
            {
                result.Add(CanChangeDimension(args.DimensionId, args.ChangeType));
            }
            catch (Exception e)
            {
                result.Add(e);
                args.CancelChange(e.Message);
            }
            finally
            {
                // Runs in finally. After an exception the result has already failed, so this
                // exception is added only when args was cancelled without a failure, which the
                // private overload never causes. That means args cancelled by the caller before
                // the call.
                if (result && addExceptionToResult)
                    if (args.Cancel)
                        result.Add(new DimensionChangeCancelledException(args.CancelReason, args.DimensionId, args.ChangeType));
            }

            return result;
        }

        /// <summary>
        /// Does the actual veto round, unless replication is in progress, when the result is
        /// returned without any check. Modify and Delete need a non-empty, existing dimension, or
        /// DimensionException is thrown; Add accepts any id. DimensionChanging subscribers are
        /// asked first, then ChangeHandlers. Handler exceptions are swallowed, and the first veto
        /// returns at once with StructsActionCancelledException naming the handler.
        /// </summary>
        private static Common.Defs.IResult CanChangeDimension(Common.Defs.IIdentifier dimId, Common.Defs.DataChangeType typeOfChange)
        {
            string prefix = string.Empty;

            switch (typeOfChange)
            {
                case Common.Defs.DataChangeType.Add:
                    // The prefix fills the resource message with the wording for the action; a
                    // change type outside these three leaves it empty.
                    prefix = String.Format(ClasificationsResources.CanChangeDimension, "dodania");
                    break;
                case Common.Defs.DataChangeType.Delete:
                    prefix = String.Format(ClasificationsResources.CanChangeDimension, "usunięcia");
                    break;
                case Common.Defs.DataChangeType.Modify:
                    prefix = String.Format(ClasificationsResources.CanChangeDimension, "zmiany istniejącego");
                    break;
            }

            Common.Defs.CResult result = new Common.Defs.CResult(prefix);

            if (!ReplicationScope.ReplicationInProgress)
            {
                // Example: Delete of an identifier with no row fails _DimensionExists and throws;
                // Add of a new GUID skips the existence test, since the row is not written yet.
                // Modify with CIdentifier.Empty throws with the text "dimId = empty".
                if (!dimId.Equals(Common.Defs.CIdentifier.Empty) && typeOfChange != Common.Defs.DataChangeType.Add)
                {
                    if (!_DimensionExists(dimId))
                        throw new DimensionException(dimId, ClasificationsResources.GettingDimensionById);
                }
                else if (typeOfChange != Common.Defs.DataChangeType.Add)
                    throw new DimensionException(dimId, "dimId = empty");

                if (SessionData.DimensionChangingHandlers != null)
                {
                    foreach (EventHandler<CancelDimensionChangingEventArgs> handler in SessionData.DimensionChangingHandlers)
                    {
                        // A new args object per handler means one handler's cancel flag or reason
                        // does not carry over to the next. The caller's args object is not
                        // touched.
                        CancelDimensionChangingEventArgs args = new CancelDimensionChangingEventArgs(dimId, typeOfChange);
                        try
                        {
                            handler(null, args);
                        }
                        catch (Exception) { }

                        if (args.Cancel)
                        {
                            // An empty reason selects the exception constructor without a message.
                            if (args.CancelReason != String.Empty)
                                result.Add(new StructsActionCancelledException(args.CancelReason, dimId, typeOfChange, handler));
                            else
                                result.Add(new StructsActionCancelledException(dimId, typeOfChange, handler));
                            return result;
                        }
                    }
                }

                // Legacy handlers are asked only if no DimensionChanging subscriber vetoed.
                // ChangeHandlers is null after Deinitialize, hence the check.
                if (SessionData.ChangeHandlers != null)
                {
                    foreach (DimensionChangeEventHandler handler in SessionData.ChangeHandlers)
                    {
                        bool cancel = false;
                        string message = String.Empty;
                        try
                        {
                            handler(dimId, typeOfChange, out message, ref cancel);
                        }
                        catch (Exception) { }

                        if (cancel)
                        {
                            if (message != String.Empty)
                                result.Add(new StructsActionCancelledException(message, dimId, typeOfChange, handler));
                            else
                                result.Add(new StructsActionCancelledException(dimId, typeOfChange, handler));
                            return result;
                        }
                    }
                }
            }
            return result;
        }

        ///<summary>Metoda informująca, że wymiar został usunięty</summary>
        [Obsolete("Używaj event'u DimensionChanged")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<RemovedDimensionEventArgs> RemovedDimension
        {
            // Unlike DimensionChanged, a duplicate is ignored without a message and removing an
            // unknown handler does nothing. InvokeDimensionChanged raises this list for Delete
            // notifications.
            add
            {
                lock (SessionData.RemovedDimensionHandlers)
                {
                    if (!SessionData.RemovedDimensionHandlers.Contains(value))
                        SessionData.RemovedDimensionHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.RemovedDimensionHandlers)
                {
                    if (SessionData.RemovedDimensionHandlers.Contains(value))
                        SessionData.RemovedDimensionHandlers.Remove(value);
                }
            }
        }

        ///<summary>Metoda informująca, że wymiar ma zostać usunięty</summary>
        [Obsolete("Używaj event'u DimensionChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<CancelRemovingDimensionEventArgs> RemovingDimension
        {
            add
            {
                lock (SessionData.RemovingDimensionHandlers)
                {
                    if (!SessionData.RemovingDimensionHandlers.Contains(value))
                        SessionData.RemovingDimensionHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.RemovingDimensionHandlers)
                {
                    if (SessionData.RemovingDimensionHandlers.Contains(value))
                        SessionData.RemovingDimensionHandlers.Remove(value);
                }
            }
        }

        ///<summary>Metoda informująca, że wymiar dodany</summary>
        [Obsolete("Używaj event'u DimensionChanged")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<AddedDimensionEventArgs> AddedDimension
        {
            // Same duplicate rules as RemovedDimension. InvokeDimensionChanged raises this list
            // for Add notifications, after caching the new dimension.
            add
            {
                lock (SessionData.AddedDimensionHandlers)
                {
                    if (!SessionData.AddedDimensionHandlers.Contains(value))
                        SessionData.AddedDimensionHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.AddedDimensionHandlers)
                {
                    if (SessionData.AddedDimensionHandlers.Contains(value))
                        SessionData.AddedDimensionHandlers.Remove(value);
                }
            }
        }

        ///<summary>Metoda informująca, że wymiar zostanie dodany</summary>
        [Obsolete("Używaj event'u DimensionChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<CancelAddingDimensionEventArgs> AddingDimension
        {
            add
            {
                lock (SessionData.AddingDimensionHandlers)
                {
                    if (!SessionData.AddingDimensionHandlers.Contains(value))
                        SessionData.AddingDimensionHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.AddingDimensionHandlers)
                {
                    if (SessionData.AddingDimensionHandlers.Contains(value))
                        SessionData.AddingDimensionHandlers.Remove(value);
                }
            }
        }


        ///<summary>Metoda informująca, że wymiar został zmodyfikowany</summary>
        [Obsolete("Używaj event'u DimensionChanged")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<ModifiedDimensionEventArgs> ModifiedDimension
        {
            // Same duplicate rules as RemovedDimension. InvokeDimensionChanged raises this list
            // for Modify notifications, after the cache entry is replaced.
            add
            {
                lock (SessionData.ModifiedDimensionHandlers)
                {
                    if (!SessionData.ModifiedDimensionHandlers.Contains(value))
                        SessionData.ModifiedDimensionHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.ModifiedDimensionHandlers)
                {
                    if (SessionData.ModifiedDimensionHandlers.Contains(value))
                        SessionData.ModifiedDimensionHandlers.Remove(value);
                }
            }
        }

        ///<summary>Metoda informująca, że wymiar ma zostać zmodyfikowany (przykladowo, dodanie elementu)</summary>
        [Obsolete("Używaj event'u DimensionChanging")]
        [ObsoleteFrom("15.0.506.0")]
        public static event EventHandler<CancelModifyingDimensionEventArgs> ModifyingDimension
        {
            add
            {
                lock (SessionData.ModifyingDimensionHandlers)
                {
                    if (!SessionData.ModifyingDimensionHandlers.Contains(value))
                        SessionData.ModifyingDimensionHandlers.Add(value);
                }
            }
            remove
            {
                lock (SessionData.ModifyingDimensionHandlers)
                {
                    if (SessionData.ModifyingDimensionHandlers.Contains(value))
                        SessionData.ModifyingDimensionHandlers.Remove(value);
                }
            }
        }
        #endregion

        #region GE logic

        /// <summary>
        /// Handles values published under GE_CHANGED_DIM_KEY. The value is unwrapped into
        /// DimensionChangedEventArgs, tagged with the remote-notification details and dispatched
        /// through InvokeDimensionChanged. This keeps the session's cache and subscribers in step
        /// with changes made elsewhere. Values of any other type are ignored.
        /// </summary>
        static void _DimChangedRemotelyEventHandler(object sender, Common.Defs.ContextEventArgs args)
        {
            Common.Defs.NotificationValue value = (args.Value as Common.Defs.NotificationValue);
            if ( value != null )
            {
                // Notifications flagged as generated in this session return at once; local
                // operations already call InvokeDimensionChanged directly, so a second dispatch is
                // not made.
                if ( value.GeneratedInThisSession ) return;

                Common.Defs.DataChangedEventArgs dce = value.Value as Common.Defs.DataChangedEventArgs;
                if ( dce != null )
                    CResult.Verify(InvokeDimensionChanged(new DimensionChangedEventArgs(dce)
                    {
                        RemoteNotification = Common.Defs.RemoteNotificationInformation.FromNotificationValue(value)
                    }));
                               
            }
        }

        private delegate void NotifyRemoteServiceOnChangedDimDelegate(Common.Defs.DataChangedEventArgs args);

        private static void NotifyRemoteServiceOnChangedDim(Common.Defs.DataChangedEventArgs args)
        {
            CResult.Verify(Common.Defs.FContext.SetValue(
                GE_CHANGED_DIM_KEY,
                args,
                "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
        }
        #endregion
    }
}
