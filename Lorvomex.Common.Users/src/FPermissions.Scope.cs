/*
 * Per-thread permission checking: PermissionRequest names a user, data set and operation plus
 * nested "delegated" requests, and PermissionScope keeps, for each thread, a stack of level caches
 * of requests already granted. Creating a scope pushes a level that copies the level below it,
 * then checks the requested permissions through FPermissions.VerifyAccess or the cache, caching
 * grants and their delegated requests. Request adds further checks to the current top level, and
 * Dispose pops the top level. Scopes must therefore be disposed in reverse order of creation, as
 * nested using blocks do. Two marker requests, Suppressed and Internal, are stored as entries to
 * flag a level's mode.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Identity and equality cover only the user, set and operation ids; the name and the delegated
    /// requests only feed FullHashCode.
    /// </summary>
    public class PermissionRequest
    {
        #region private members
        IIdentifier user, set, operation;
        /// <summary>
        /// Each element's FullHashCode is folded into fullhashcode by the Delegated setter, so this
        /// list is replaced only through that setter.
        /// </summary>
        List<PermissionRequest> delegated = new List<PermissionRequest>();
        /// <summary>
        /// GetHashCode XOR-ed with the FullHashCode of every delegated request; the level caches
        /// compare it to tell whether a cached grant carried the same delegated requests.
        /// </summary>
        int fullhashcode;
        string operationName = string.Empty;
        #endregion
        #region constructors
        /// <summary>
        /// Default constructor from PermissionRequest object
        /// Executed with the current login data
        /// </summary>
        /// <param name="operation"></param>
        public PermissionRequest(IIdentifier operation)
            : this(operation, string.Empty)
        { }
        /// <summary>
        /// Default constructor from PermissionRequest object
        /// Executed with the current login data
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="delegated"></param>
        public PermissionRequest(IIdentifier operation, List<PermissionRequest> delegated)
            : this(operation, string.Empty, delegated)
        { }
        /// <summary>
        /// Default constructor from PermissionRequest object
        /// Executed with the current login data
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="operationName"></param>
        public PermissionRequest(IIdentifier operation, string operationName)
            : this(operation,operationName, new List<PermissionRequest>())
        { }
        /// <summary>
        /// Default constructor from PermissionRequest object
        /// Executed with the current login data
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="operationName"></param>
        /// <param name="delegated"></param>
        public PermissionRequest(IIdentifier operation, string operationName, List<PermissionRequest> delegated)
            : this(CurrentLoginData.UserId, FEssets.AllDataSetIId, operation, operationName, delegated)
        { }
        /// <summary>
        /// Default constructor from PermissionRequest object
        /// Executed with the current login data
        /// </summary>
        /// <param name="set"></param>
        /// <param name="operation"></param>
        public PermissionRequest(IIdentifier set, IIdentifier operation)
            : this(CurrentLoginData.UserId, set, operation, string.Empty, new List<PermissionRequest>())
        {}


        /// <summary>
        /// Default constructor from PermissionRequest object
        /// </summary>
        /// <param name="user"></param>
        /// <param name="set"></param>
        /// <param name="operation"></param>
        /// <param name="operationName"></param>
        /// <param name="delegated"></param>
        public PermissionRequest(IIdentifier user, IIdentifier set, IIdentifier operation, string operationName, List<PermissionRequest> delegated)
        {
            // Sets the ids, fullhashcode and delegated list before the name, which plays no part
            // in any hash.
            _Construct(user, set, operation, delegated);
            this.operationName = operationName;
        }
        private void _Construct(IIdentifier user, IIdentifier set, IIdentifier operation, List<PermissionRequest> delegated)
        {
            // A null or empty user falls back to the logged-in user, so callers may pass an empty
            // id to mean "current user".
            if (CIdentifier.IsNullOrEmpty(user))
            {
                user = CurrentLoginData.UserId;
            }
            // All three ids must be non-empty; otherwise all three become empty, so a request
            // never holds a partial identity.
            if (!CIdentifier.IsNullOrEmpty(user) && !CIdentifier.IsNullOrEmpty(set) && !CIdentifier.IsNullOrEmpty(operation))
            {
                this.user = user;
                this.set = set;
                this.operation = operation;
                // Covers only user, set and operation. Delegated requests passed in here are
                // folded into FullHashCode below through the Delegated setter.
                fullhashcode = this.GetHashCode();
            }
            else
            {
                this.user = CIdentifier.Empty;
                this.set = CIdentifier.Empty;
                this.operation = CIdentifier.Empty;
                fullhashcode = this.GetHashCode();
            }
            // A null list leaves the field's initial empty list and the plain hash in place.
            if (delegated != null)
            {
                this.Delegated = delegated.ToArray();
            }
        }

        /// <summary>
        /// Overloaded contructor.
        /// </summary>
        private void _Construct(string loginName, string setName, string operationShortcut)
        {
            // All three names are validated together, and the request is abandoned with an
            // exception if any fails.
            IResult result = EVRIVIKParamsValidator.Validate("InpPars2",
                      new CParamValidator("loginName", loginName, null, String.Empty),
                      new CParamValidator("setName", setName, null, String.Empty),
                      new CParamValidator("operationShortcut", operationShortcut, null, String.Empty));

            if (result.Error)
                throw new Exception("PermissionRequest: params validation 2 failed");

            // GetUser and GetSetIdByName write straight into the fields; a lookup error or a null
            // result turns that part into the empty id, while the other parts keep whatever their
            // own lookups found.
            if (FUsers.GetUser(loginName, out user).Error || user == null)
            {
                this.user = CIdentifier.Empty;
            }
            if (FEssets.GetSetIdByName(setName, out set).Error || set == null)
            {
                this.set = CIdentifier.Empty;
            }
            IOperation o = null;
            if (FEKOperations.GetOperation(operationShortcut, out o).Error || o == null)
            {
                operation = CIdentifier.Empty;
            }
            else
            {
                operation = o.Id;
            }
            // This path sets no delegated requests and no name, so FullHashCode equals the plain
            // hash.
            fullhashcode = GetHashCode();
        }
        /// <summary>
        /// Overloaded contructor.
        /// </summary>
        private PermissionRequest(string loginName, string setName, string operationShortcut)
        {
            _Construct(loginName, setName, operationShortcut);
        }
        /// <summary>
        /// Overloaded contructor.
        /// </summary>
        private PermissionRequest(string setName, string operationShortcut)
        {
            // The login name of the authenticated user is used as the user; with nobody logged in,
            // the request gets three empty ids.
            if (FLoginService.IsAnyUserLoggedIn())
            {
                string authUserName;
                string loginName;
                bool isSysAdmin;

                IResult result = FLoginService.GetAuthenticatedUser(out authUserName, out loginName, out isSysAdmin);

                if (result.Error)
                    throw new Exception("Error getting auth user login");

                _Construct(loginName, setName, operationShortcut);
            }
            else
            {
                this.user = CIdentifier.Empty;
                this.set = CIdentifier.Empty;
                this.operation = CIdentifier.Empty;
                fullhashcode = GetHashCode();
            }
        }
        #region overrided methods of object

        /// <summary>
        /// XOR of the three id hashes, so the value ignores their order; different requests can
        /// share a value, which is why the caches also call Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return user.GetHashCode() ^ set.GetHashCode() ^ operation.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Another PermissionRequest is equal when all three ids are equal; anything else falls
            // back to object's reference equality.
            PermissionRequest req = obj as PermissionRequest;

            if (req != null)
                return
                    user.Equals(req.user) &&
                    set.Equals(req.set) && 
                    operation.Equals(req.operation);


            return base.Equals(obj);
        }

        #endregion

        #endregion

        #region constants and statics

        /// <summary>
        /// Marker request: a level holding it under its hash is treated as a suppressed level.
        /// </summary>
        internal static readonly PermissionRequest Suppressed = new PermissionRequest(
            new CIdentifier(new Guid("{F5E6E359-689D-4aee-87B6-325FD1F204A2}")),
            new CIdentifier(new Guid("{F5E6E359-689D-4aee-87B6-325FD1F204A2}")),
            new CIdentifier(new Guid("{F5E6E359-689D-4aee-87B6-325FD1F204A2}")),
            String.Empty,
            new List<PermissionRequest>()
            );

        /// <summary>
        /// Marker request: a level holding it under its hash skips checks on UseInherited entry.
        /// </summary>
        internal static readonly PermissionRequest Internal = new PermissionRequest(
            new CIdentifier(new Guid("{AB524713-A685-46fe-91FB-14821F9BDD6D}")),
            new CIdentifier(new Guid("{AB524713-A685-46fe-91FB-14821F9BDD6D}")),
            new CIdentifier(new Guid("{AB524713-A685-46fe-91FB-14821F9BDD6D}")),
            String.Empty,
            new List<PermissionRequest>()
            );

        #endregion


        #region public properties

        /// <value>
        /// Identyfikator użytkownika, którego dotyczy uprawnienie.
        /// </value>
        public IIdentifier UserId
        {
            get { return this.user; }
        }

        /// <value>
        /// Identyfikator zbioru danych, którego dotyczy uprawnienie.
        /// </value>
        public IIdentifier SetId
        {
            get { return this.set; }
        }

        /// <value>
        /// Identyfikator operacji jakiej dotyczy uprawnienie.
        /// </value>
        public IIdentifier OperationId
        {
            get { return this.operation; }
        }

        /// <value>
        /// Nazwa operacji jakiej dotyczy uprawnienie.
        /// </value>
        public string OperationName
        {
            get { return this.operationName; }
        }

        /// <value>
        /// Przypisane uprawnieniu wymagań dodatkowych.
        /// </value>
        public PermissionRequest[] Delegated
        {
            get
            {
                // Returns a copy, so changing the returned array does not change this request or
                // its FullHashCode.
                return delegated.ToArray();
            }
            set
            {
                if (value != null)
                {

                    // Replaces the whole list and recomputes the full hash from scratch, e.g.
                    // delegated A and B give GetHashCode() ^ A.FullHashCode ^ B.FullHashCode; the
                    // order of the entries does not change the result. A null value is ignored.
                    delegated = new List<PermissionRequest>(value);
                    fullhashcode = GetHashCode();
                    foreach (PermissionRequest perm in delegated)
                    {
                        fullhashcode ^= perm.FullHashCode;
                    }
                }
            }
        }


        /// <value>
        /// Pełne HashCode łącznie z HashCode dodatkowych wymagań.
        /// 
        /// Służy do porównania jeżeli dany klucz istnieje w cache i w obecnym request cache nie ma dynamicznych uprawnień
        /// 
        /// Należy uważać aby enumeracja wymagań dodatkowych w klasie uprawnienia była niezmienna.
        /// </value>
        public int FullHashCode
        {
            get
            {
                return this.fullhashcode;
            }
        }
        
        #endregion

    }

    public class PermissionScope : IDisposable
    {
        #region private members
        /// <summary>
        /// The level this scope pushed; Dispose pops the top level, which is this one only when
        /// scopes are disposed in reverse order.
        /// </summary>
        PermissionStackLevelCache myLevelCache;
        #endregion  
        /// <summary>
        /// One stack level: granted requests keyed by their GetHashCode, plus the Suppressed or
        /// Internal markers under their own keys.
        /// </summary>
        private class PermissionStackLevelCache : Dictionary<int, PermissionRequest>
        {
            internal bool Check(PermissionRequest permission)
            {
                PermissionRequest cached;
                // A hit needs both the key and full equality, so a different request sharing the
                // same XOR hash counts as a miss.
                return TryGetValue(permission.GetHashCode(), out cached) && permission.Equals(cached);
            }
            internal bool IsIdem(PermissionRequest permission)
            {
                PermissionRequest prevCached;
                // Same key and same FullHashCode means the cached grant already carried identical
                // delegated requests.
                if (TryGetValue(permission.GetHashCode(), out prevCached) && prevCached.FullHashCode == permission.FullHashCode)
                    return true;
                return false;
            }
            internal bool IsSuppressed
            {
                get
                {
                    return this.ContainsKey(PermissionRequest.Suppressed.GetHashCode());
                }
            }
            internal bool IsInternal
            {
                get
                {
                    return this.ContainsKey(PermissionRequest.Internal.GetHashCode());
                }
            }
            /// <summary>
            /// Walks the delegated tree depth-first and stores every nested request as granted,
            /// overwriting entries with equal keys.
            /// </summary>
            internal void AddAllDelegatedRequests(PermissionRequest permission)
            {
                foreach (PermissionRequest addReq in permission.Delegated)
                {
                    if (ContainsKey(addReq.GetHashCode()))
                    {
                        this[addReq.GetHashCode()] = addReq;
                    }
                    else
                    {
                        Add(addReq.GetHashCode(), addReq);
                    }
                    AddAllDelegatedRequests(addReq);
                }
            }

            /// <summary>
            /// Asks FPermissions.VerifyAccess for one set and one operation; a failed call throws
            /// instead of reporting a denial.
            /// </summary>
            internal bool Verify(PermissionRequest permission, bool cacheIfGranted)
            {
                Boolean granted;

                IResult result = FPermissions.VerifyAccess(
                                    permission.UserId,
                                    new IIdentifier[] { permission.SetId },
                                    new IIdentifier[] { permission.OperationId },
                                    out granted);
                if( result.Error )
                    throw new Exception("Błąd wywołania FPermissions.VerifyAccess");

                
                // Only grants are cached; a denial leaves the level unchanged, so the next check
                // asks VerifyAccess again.
                if (granted && cacheIfGranted)
                {
                    this[permission.GetHashCode()] = permission;
                    AddAllDelegatedRequests(permission);
                }

                return granted;
            }

            internal void AddSuppression()
            {
                int key = PermissionRequest.Suppressed.GetHashCode();
                if (!ContainsKey(key))
                {
                    Add(key, PermissionRequest.Suppressed);
                }
            }
            /// <summary>
            /// With delegated requests, a request built from the Internal ids carries them, and
            /// only that tree's nested requests are stored, not the Internal marker itself. With
            /// none, the Internal marker is added, which makes IsInternal true for this level and
            /// for the levels copied from it.
            /// </summary>
            internal void AddInternal(PermissionRequest[] delegated)
            {
                PermissionRequest req;
                if (delegated.GetLength(0) > 0)
                {
                    req = new PermissionRequest(PermissionRequest.Internal.UserId,
                                                PermissionRequest.Internal.SetId,
                                                PermissionRequest.Internal.OperationId,
                                                string.Empty,
                                                new List<PermissionRequest>());
                    req.Delegated = delegated; 
                    AddAllDelegatedRequests(req);
                }
                else
                {
                    int key = PermissionRequest.Internal.GetHashCode();
                    if (!ContainsKey(key))
                    {
                        Add(key, PermissionRequest.Internal);
                    }

                }
            }

            /// <summary>
            /// Copies every entry except the Suppressed marker, so a child level inherits grants
            /// and the Internal mode but not suppression. The target is a fresh empty level, so Add
            /// sees no duplicate keys.
            /// </summary>
            internal void CopyFrom(PermissionStackLevelCache source)
            {
                foreach (KeyValuePair<int, PermissionRequest> pair in source)
                {
                    if (! pair.Value.Equals(PermissionRequest.Suppressed))
                        Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// The per-thread stack of levels; the last element is the top level.
        /// </summary>
        private class PermissionCache : List<PermissionStackLevelCache>
        {
            private bool _Check(PermissionRequest permission)
            {
                return _Check(permission, false);
            }
         
            private bool _Check(PermissionRequest permission, bool cacheIfGranted)
            {
                bool granted = false;
                bool isinherit = false;

                // Lock on the list's SyncRoot around all reads and changes of the stack.
                lock (((System.Collections.ICollection)this).SyncRoot)
                {
                    if (Count > 0)
                    {
                        PermissionStackLevelCache currentScopeCache = this[Count - 1];
                        // A top-level hit counts as granted without calling VerifyAccess.
                        if (currentScopeCache.Check(permission))
                        {
                            granted = true;
                            int index = Count - 1;
                            bool breakLoop = false;
                            // Walks from the top level downward and stops at the first level whose
                            // entry has the same FullHashCode, or just after checking a suppressed
                            // level.
                            while (index >= 0 && !breakLoop)
                            {
                                PermissionStackLevelCache scopeCache = this[index--];
                                if (scopeCache.IsIdem(permission))
                                {
                                    isinherit = true;
                                    break;
                                }
                                else
                                {
                                    breakLoop = scopeCache.IsSuppressed;
                                }
                            }
                        }
                        if (!granted)
                        {
                            // On a miss, the service decides, and its answer is cached on the top
                            // level only when the caller asked for caching.
                            return currentScopeCache.Verify(permission, cacheIfGranted);
                        }
                        else
                        {
                            // The flag is reassigned here, so a cached grant is re-stored with its
                            // delegated tree only when the walk found no level with a matching
                            // FullHashCode.
                            if ((cacheIfGranted = !isinherit))
                            {
                                currentScopeCache[permission.GetHashCode()] = permission;
                                currentScopeCache.AddAllDelegatedRequests(permission);
                            }
                        }
                    }
                }
                return granted;
            }

            internal void CheckAndThrowOnError(PermissionRequest permission, bool cacheIfGranted)
            {
                // The check is skipped entirely in these states: common-data session state, the
                // session's CD flag, or a replication in progress.
                if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData ||
                    FCommonServer.CurrentSession.CD ||
                    ReplicationScope.ReplicationInProgress )
                {
                    return;
                }
                
                if (!_Check(permission, cacheIfGranted))
                {
                    string message;
                    // The denial message uses the request's own operation name when it has one,
                    // otherwise the operation looked up by id, and otherwise a generic text.
                    if (! String.IsNullOrEmpty(permission.OperationName))
                    {
                        message = string.Format("Użytkownik nie ma nadanego prawa: {0}", permission.OperationName);
                        throw new PermissionViolationException(permission, message);
                    }

                    // Obsługa błędu kiedy użytkownika nie ma się podanych uprawnień
                    IOperation oper = null;
                    FEKOperations.GetOperation(permission.OperationId, out oper);

                    if (oper != null)
                    {
                        message = string.Format("Użytkownik nie ma nadanego prawa: {0}", oper.Name);
                        throw new PermissionViolationException(permission, message);
                    }

                    throw new PermissionViolationException(permission, "Access denied!");
                }
            }

            // return new scope level cache stack
            internal PermissionStackLevelCache EnterStackLevelCache(
                PermissionScopeOption option,
                params PermissionRequest[] requestedPermissions)
            {
                PermissionStackLevelCache cache = new PermissionStackLevelCache();

                lock (((System.Collections.ICollection)this).SyncRoot)
                {
                    // The new level is pushed before any check, so the checks below run against it
                    // and cache into it.
                    Add(cache);

                    if (Count > 1 && option != PermissionScopeOption.Suppress)
                    {
                        // Every option except Suppress first inherits the level just below; a
                        // suppressed level starts empty apart from its marker.
                        this[Count - 1].CopyFrom(this[Count - 2]);
                    }

                    switch (option)
                    {
                        case PermissionScopeOption.Suppress: // for diagnostics only! Do not use for hard security check bypass.
                            cache.AddSuppression();
                            // Suppress adds its marker and then checks the requests like
                            // UseInherited.
                            goto case PermissionScopeOption.UseInherited;
                        case PermissionScopeOption.UseInherited:

                            // A level that inherited the Internal marker accepts the requests
                            // without any check.
                            if (cache.IsInternal)
                                break;

                            foreach (PermissionRequest permission in requestedPermissions)
                            {
                                try
                                {
                                    CheckAndThrowOnError(permission, true);
                                }
                                catch
                                {
                                    // A failed check pops the level again before rethrowing, so
                                    // the stack is left as it was and the constructor never
                                    // returns a scope.
                                    Remove(cache);
                                    throw;
                                }
                            }
                            break;

                        // A hidden option value outside the public enum: the requests are stored
                        // as granted without any check.
                        case (PermissionScopeOption)PERMISSION_INTERNAL: // major performance emphasis
                            cache.AddInternal(requestedPermissions);
                            break;

                        default:
                            throw new Exception("Internal: not implemented 'PermissionScopeOption' enum value");
                    }
                }

                return cache;
            }

            // leave scope level cache stack
            internal void LeaveStackLevelCache()
            {
                lock (((System.Collections.ICollection)this).SyncRoot)
                {
                    if (Count > 0)
                    {
                        // Pops the top level whichever scope calls this; an empty stack throws.
                        RemoveAt(Count - 1);
                    }
                    else
                    {
                        throw new Exception("Stack empty on leave");
                    }
                }
            }
        }

        #region constants and statics
        /// <summary>
        /// Private value for the hidden internal option, cast to PermissionScopeOption where it is
        /// matched.
        /// </summary>
        private const int PERMISSION_INTERNAL = 0x0AFE0AFE;

        /// <summary>
        /// A fresh name for each load of this type, used for the named thread data slot holding
        /// this thread's stack.
        /// </summary>
        private static readonly string permissionsSlotName = Guid.NewGuid().ToString();

        /// <summary>
        /// True when a scope is open on this thread and the top level is not suppressed; scopes
        /// built with the parameterless or params-only constructors are suppressed and give false.
        /// </summary>
        public static bool IsInVerifiedScope()
        {
            if (_theCache.Count > 0 && !_theCache[_theCache.Count - 1].IsSuppressed)
                return true;
            else
                return false;
        }
        public static bool IsInVerifiedScope(List<PermissionRequest> requests)
        {
            // True only when every request is in the top level. A null or empty list gives false.
            if (_theCache.Count > 0 && requests != null && requests.Count > 0)
            {
                foreach (PermissionRequest req in requests)
                {
                    if (!_theCache[_theCache.Count - 1].Check(req))
                        return false;
                }
                return true;
            }
            else
                return false;
        }
        public static bool Empty
        {
            get
            {
                return (_theCache.Count == 0);
            }
        }
        #endregion // constants and statics

        #region private properties
        /// <summary>
        /// Each thread lazily gets its own stack on first use, stored in the named data slot; code
        /// on another thread sees a separate stack.
        /// </summary>
        private static PermissionCache _GetCacheFromThread()
        {
            LocalDataStoreSlot slot = Thread.GetNamedDataSlot(permissionsSlotName);
            PermissionCache permissionCache = Thread.GetData(slot) as PermissionCache;

            if (permissionCache == null)
            {
                permissionCache = new PermissionCache();
                Thread.SetData(slot, permissionCache);
            }

            return permissionCache;
        }

        private static PermissionCache _theCache
        {
            get
            {
                return _GetCacheFromThread();
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// Pushes a level and checks the requests at once; a denied request throws
        /// PermissionViolationException and no level stays pushed.
        /// </summary>
        public PermissionScope( PermissionScopeOption option, params PermissionRequest[] requestedPermissions)
        {
            myLevelCache = _theCache.EnterStackLevelCache(option, requestedPermissions);
        }

        public PermissionScope( params PermissionRequest[] requestedPermissions )
            : this( PermissionScopeOption.Suppress, requestedPermissions )
        {
        }
        public PermissionScope()
            : this(PermissionScopeOption.Suppress , new PermissionRequest[]{})
        {
        }

        /// <summary>
        /// Checks and caches each request on the thread's current top level, which may belong to a
        /// scope nested inside this one; the first denial throws and stops the loop.
        /// </summary>
        public void Request( params PermissionRequest[] requestedPermissions )
        {
            foreach( PermissionRequest request in requestedPermissions )
            {
                _theCache.CheckAndThrowOnError(request, true);
            }
        }
        #endregion
     
        #region IDisposable Members

        /// <summary>
        /// Pops one level from this thread's stack; a second Dispose pops another level, or throws
        /// when the stack is empty.
        /// </summary>
        public void Dispose()
        {
            _theCache.LeaveStackLevelCache();
        }

        #endregion

    }
}
