/*
 * Holds a list of registered objects and returns those matching a requested type. Register skips
 * an object already present by Equals, so it is stored once. ResolveAll filters lazily in
 * registration order, so an object registered before the result is enumerated is included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Application
{
    public class ObjectsContainer : IObjectsContainer
    {
        private List<object> objects = new List<object>();

        public void Register(object obj)
        {
            if (objects.Contains(obj))
            {
                return;
            }
            else
            {
                objects.Add(obj);
            }
        }

        public IEnumerable<T> ResolveAll<T>()
        {
            IEnumerable<T> resolvedObjects = objects
                .Where(obj => obj is T)
                .Select(obj => (T)obj);
            if (resolvedObjects == null)
            {
                throw new Exception(string.Format(
                    "Nie został dostarczony interfejs typu '{0}'", typeof(T).Name));
            }
            else return resolvedObjects;
        }
    }
}
