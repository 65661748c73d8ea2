/*
 * Keeps a per-thread stack of nested write scopes, one per object type, and collects
 * duplicate-conflict exceptions in a map keyed by dotted object path that lives on the root scope.
 * Creating a scope pushes it, unless the current scope already has the same type. Disposing a
 * scope pops it, and disposing the root also drops the conflict map. Static members always act on
 * the current thread's scopes. The conflict methods do nothing at nested levels, so conflicts are
 * only recorded or rebuilt when the root-level call reaches them.
 */
namespace Lorvomex.Common.Criteria
{
    using Lorvomex.Common.Defs;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ObjectWriteScope : IDisposable
    {
        /// <summary>
        /// ThreadStatic gives each thread its own field, but an initializer would run only once, so
        /// the instance is created lazily in m_ThreadData instead.
        /// </summary>
        [ThreadStatic]
        private static ThreadData threadData;

        private static ThreadData m_ThreadData
        {
            get
            {
                if (threadData == null) { threadData = new ThreadData(); }
                return threadData;
            }
        }

        public static ObjectWriteScope CurrentScope
        {
            get { return m_ThreadData.m_CurrentScope; }
        }

        public static ObjectWriteScope RootScope
        {
            get { return m_ThreadData.m_RootScope; }
        }

        public static bool InScope
        {
            get { return m_ThreadData.m_CurrentScope != null; }
        }

        public static WriteAction Action
        {
            get {
                if (CurrentScope != null) { return CurrentScope.m_Action; }
                return WriteAction.None;
            }
            // Setting needs an active scope; with none, CurrentScope is null and the assignment
            // throws.
            set { CurrentScope.m_Action = value; }
        }
        public static WriteAction ParentAction
        {
            get {
                if (CurrentScope != null
                    && CurrentScope.m_PreviousScope != null)
                {
                    return CurrentScope.m_PreviousScope.m_Action;
                }
                return WriteAction.None;
            }
        }

        public static bool IsConflictAction
        {
            get {
                var act = Action;
                return act == WriteAction.PendingDuplicate || act == WriteAction.ApprovedDuplicate;
            }
        }

        private ObjectWriteScope m_PreviousScope;
        private WriteAction m_Action = WriteAction.None;
        private SortedDictionary<string, List<ObjectConflictException>> m_Conflicts;
        private Type m_ObjectType;
        protected Type ObjectType { get { return m_ObjectType; } }

        /// <summary>
        /// Every nested scope on the thread shares the root scope's map, which is created on first
        /// access and is null when no scope is open.
        /// </summary>
        public static SortedDictionary<string, List<ObjectConflictException>> Conflicts
        {
            get {
                var scope = RootScope;
                if (scope == null) { return null; }
                if (scope.m_Conflicts == null) { scope.m_Conflicts = new SortedDictionary<string, List<ObjectConflictException>>(); }
                return scope.m_Conflicts;
            }
        }

        /// <summary>
        /// Returns null for a path with no entry when createList is false; callers outside any
        /// scope hit a null Conflicts map.
        /// </summary>
        private static List<ObjectConflictException> _GetConflicts(string objectPath, bool createList)
        {
            List<ObjectConflictException> lst;
            if (Conflicts.TryGetValue(objectPath, out lst) == false && createList)
            {
                lst = new List<ObjectConflictException>();
                Conflicts.Add(objectPath, lst);
            }
            return lst;
        }

        public static void AddConflicts(params ObjectConflictException[] exs)
        {
            foreach (var ex in exs) { _GetConflicts(ex.ObjectPath, true).Add(ex); }
        }

        /// <summary>
        /// Returns true only for a failed result at root level that carries conflict errors; the
        /// map is then rebuilt from just those errors and the current action becomes
        /// PendingDuplicate.
        /// </summary>
        public static bool CheckAndSetConflicts(IResult res)
        {
            if (res.Success || IsNestedObject) { return false; }
            var conflicts = res.GetErrors<ObjectConflictException>(true);
            if (conflicts == null || conflicts.Length == 0) { return false; }

            Conflicts.Clear(); // we need to clear all previous added conflicts, as we iterate from innermost exception to most outer exception
            foreach (var ex in conflicts)
            {
                _GetConflicts(ex.ObjectPath, true).Add(ex);
            }
            Action = WriteAction.PendingDuplicate;
            return true;
        }

        /// <summary>
        /// Only failed results at root level are touched, and only their conflict errors are
        /// removed.
        /// </summary>
        public static void RemoveConflicts(IResult res)
        {
            if (res.Success || IsNestedObject) { return; }
            var conflicts = res.GetErrors<ObjectConflictException>(true);
            // we need to delete this conflict only as its already handled by the manual user interface.
            // But other errors in the chain need to be preserved, so the outer items can be evaluated
            res.RemoveError(conflicts);
        }

        /// <summary>
        /// Replaces whatever was stored under the exception's path, so each path holds exactly this
        /// one conflict afterwards.
        /// </summary>
        public static void SetConflicts(IIdentifiable savedObject, CCriterion crit, IList<IIdentifier> conflictedObjects)
        {
            if (IsNestedObject) { return; } // nested scopes in the same object type are ignored, so this function will get reentered at the root scope.
            var ex = new ObjectConflictException(savedObject, crit, conflictedObjects);
            var lst = _GetConflicts(ex.ObjectPath, true);
            lst.Clear();
            lst.Add(ex);
        }

        public static List<ObjectConflictException> GetConflicts()
        {
            return _GetConflicts(CurrentObjectPath, false);
        }

        /// <summary>
        /// Looks in the current path's list for a conflict with an equal identifier or the same
        /// GuidId, then for a general entry whose ObjectId equals CIdentifier.Empty. Failing both,
        /// a nested scope gets a new Child-status conflict that is also recorded, while the root
        /// scope gets null.
        /// </summary>
        public static ObjectConflictException GetConflictToSave(IIdentifier savedObjectId)
        {
            var lst = _GetConflicts(CurrentObjectPath, false);
            if (lst != null)
            {
                foreach (var conflictEx in lst)
                {
                    if (Object.Equals(conflictEx.ObjectId, savedObjectId) || (conflictEx.ObjectId != null && conflictEx.ObjectId.GuidId == savedObjectId.GuidId)) { return conflictEx; }
                }
                // if it was not equal or identical, check whether there is a general entry without given object id
                foreach (var conflictEx in lst)
                {
                    if (CIdentifier.Empty.Equals(conflictEx.ObjectId)) { return conflictEx; }
                }
            }
            if (IsNestedObject)
            {
                var conflictEx = new ObjectConflictException(savedObjectId, null, null, ConflictStatus.Child);
                AddConflicts(conflictEx);
                return conflictEx;
            }
            return null;
        }

        public ObjectWriteScope(object obj)
            : this(obj.GetType())
        {
        }

        /// <summary>
        /// A scope opened for the same type as the current one is not pushed and keeps a null type.
        /// For example, inside an Order scope, a second Order scope leaves Order current, while a
        /// Line scope becomes current with Order as its parent and takes Order's action as its
        /// starting action.
        /// </summary>
        public ObjectWriteScope(Type objectType)
        {
            if (m_ThreadData.m_CurrentScope == null || m_ThreadData.m_CurrentScope.ObjectType != objectType)
            {
                if (m_ThreadData.m_RootScope == null) { m_ThreadData.m_RootScope = this; }
                m_PreviousScope = m_ThreadData.m_CurrentScope;
                m_ThreadData.m_CurrentScope = this;
                m_ObjectType = objectType;
                if (m_PreviousScope != null) { m_Action = m_PreviousScope.m_Action; }
            }
        }
        ~ObjectWriteScope()
        {
            Dispose(false);
        }

        /// <summary>
        /// True only for a pushed scope of a different type inside another scope, since same-type
        /// scopes never become current.
        /// </summary>
        public static bool IsNestedObject { get { return CurrentScope != null && CurrentScope.m_PreviousScope != null; } }

        /// <summary>
        /// Joins type names from root to current with dots, for example Order then Line gives
        /// "Order.Line". Namespaces are dropped, so two types with the same simple name share a
        /// path.
        /// </summary>
        protected string ObjectPath
        {
            get
            {
                string txt;
                if (m_PreviousScope != null)
                {
                    txt = String.Format("{0}.{1}", m_PreviousScope.ObjectPath, m_ObjectType.Name);
                }
                else txt = m_ObjectType.Name;
                return txt;
            }
        }

        /// <summary>
        /// Throws NotInObjectWriteScopeException when no scope is open on this thread.
        /// </summary>
        public static Type CurrentObjectType
        {
            get
            {
                if (CurrentScope == null) { throw new NotInObjectWriteScopeException(); }
                return CurrentScope.ObjectType;
            }
        }

        /// <summary>
        /// Throws NotInObjectWriteScopeException outside any scope; this path is the key used for
        /// conflict lookups.
        /// </summary>
        public static string CurrentObjectPath
        {
            get
            {
                if (CurrentScope == null) { throw new NotInObjectWriteScopeException(); }
                return CurrentScope.ObjectPath;
            }
        }

        private class ThreadData
        {
            public ObjectWriteScope m_CurrentScope;
            public ObjectWriteScope m_RootScope;
        }

        #region IDisposable Members

        /// <summary>
        /// Suppressing finalization after an explicit dispose keeps the finalizer from running
        /// Dispose(false) a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// The current pointer moves back to the parent only when this scope is current, so scopes
        /// must be disposed innermost first. Clearing the root also discards its conflict map, and
        /// the disposed flag keeps repeat calls from doing anything.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (m_ThreadData.m_CurrentScope == this) { m_ThreadData.m_CurrentScope = m_PreviousScope; }
                if (m_ThreadData.m_RootScope == this) { m_ThreadData.m_RootScope = null; }
                this.disposed = true;
            }
        }
        #endregion

    }

    public enum ConditionOperator
    {
        Equal, // =
        Different, // <>
        Less, // <
        LessEqual, // <=
        Greater, // >
        GreaterEqual, // >=
        Starts, // LIKE 'value%'
        Ends, // LIKE '%value'
        Contains, // LIKE '%value%'
    }

    /// <summary>
    /// Decided and UnDecided are separate bits, so Any is 3, and Child uses a fourth bit of its
    /// own.
    /// </summary>
    public enum ConflictStatus
    {
        Decided = 1,
        UnDecided = 2,
        Any = Decided | UnDecided,
        Child = 4,
    }
    
    public enum WriteAction
    {
        None,
        New,
        Update,
        Supplement,
        NoChange,
        Reject,
        PendingDuplicate,
        ApprovedDuplicate,
        AddReference,
    }

}
