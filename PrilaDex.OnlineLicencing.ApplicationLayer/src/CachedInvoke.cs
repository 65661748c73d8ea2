/*
 * Wraps an object as a dynamic proxy that caches the results of its method calls for a fixed time.
 * Each call goes through TryInvokeMember, which resolves the method by reflection and keys the
 * cache on the method and its argument values. Within the cache time, a repeated call returns the
 * stored value, or rethrows the stored exception, without calling the wrapped object again. Both
 * dictionaries are shared state guarded by one lock.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class CachedInvoke<T> : DynamicObject
    {
        private class CallResult
        {
            public DateTime Date { get; set; }
            
            public object Result { get; set; }
        }

        private T cachedObject;

        private Type cachedObjectType;

        private TimeSpan cacheTime;

        private Dictionary<string, MethodInfo> calledMethodInfos = new Dictionary<string, MethodInfo>();

        private Dictionary<string, CallResult> callResults = new Dictionary<string, CallResult>();

        private object invokeLock = new object();

        public CachedInvoke(T cachedObject, TimeSpan cacheTime)
        {
            this.cachedObject = cachedObject;
            cachedObjectType = cachedObject.GetType();
            this.cacheTime = cacheTime;
        }

        /// <summary>
        /// Any property read succeeds and yields null, so only method calls reach the wrapped
        /// object.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = null;
            return true;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            MethodInfo methodInfo;
            lock (invokeLock)
            {
                // The lookup is keyed on the name alone, so later calls with the same name reuse
                // the overload chosen from the first call's argument types.
                if (!calledMethodInfos.TryGetValue(binder.Name, out methodInfo))
                {
                    methodInfo = cachedObjectType.GetMethod(binder.Name, args.Select(i => i.GetType()).ToArray());
                    calledMethodInfos[binder.Name] = methodInfo;
                }
            }

            // For example, Check("A", 3) gives the key made of the method signature, then "A" and
            // "3", each on its own line, so equal ToString output counts as the same call.
            var callKey = methodInfo.ToString() + Environment.NewLine + string.Join(Environment.NewLine, args.Select(i => i.ToString()));

            lock (invokeLock)
            {
                if (callResults.TryGetValue(callKey, out CallResult lastUpdate))
                {
                    // An entry older than cacheTime is not removed here; it falls through and is
                    // overwritten by the fresh call below.
                    if (DateTime.Now.Subtract(lastUpdate.Date) < cacheTime)
                    {
                        if (lastUpdate.Result is Exception)
                        {
                            throw lastUpdate.Result as Exception;
                        }
                        result = lastUpdate.Result;
                        return true;
                    }
                }

                // The invoke runs inside the lock, so calls through one proxy run one at a time,
                // and a slow call blocks all others.
                try
                {
                    result = methodInfo.Invoke(cachedObject, args);
                    callResults[callKey] = new CallResult() { Date = DateTime.Now, Result = result };
                }
                catch (TargetInvocationException e)
                {
                    // Failures are cached too, so the same exception is rethrown for the rest of
                    // the cache time. Unwrapping the inner exception lets callers see the wrapped
                    // object's own exception type.
                    callResults[callKey] = new CallResult() { Date = DateTime.Now, Result = e.InnerException ?? e };
                    throw e.InnerException ?? e;
                }

                return true;
            }
        }

        /// <summary>
        /// Property writes are accepted and discarded.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            return true;
        }
    }
}
