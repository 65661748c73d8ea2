using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// Service types registered for data XPaths; a registered XPath may be a wildcard pattern
    /// (XPathGlobbing). Services are visited in the order they were registered, each once.
    /// </summary>
    public class ServiceRegistry
    {
        private readonly List<Tuple<string, Type>> registrations = new List<Tuple<string, Type>>();

        public void Register(IEnumerable<string> dataXPaths, Type type)
        {
            lock (registrations)
            {
                foreach (var dataXPath in dataXPaths)
                    registrations.Add(Tuple.Create(dataXPath, type));
            }
        }

        public void Iterate(string dataXPath, Action<Type> action)
        {
            List<Type> types;
            lock (registrations)
            {
                types = registrations
                    .Where(r => string.Equals(r.Item1, dataXPath, StringComparison.Ordinal)
                        || (dataXPath != null && XPathGlobbing.IsPattern(r.Item1) && XPathGlobbing.Match(r.Item1, dataXPath)))
                    .Select(r => r.Item2)
                    .Distinct()
                    .ToList();
            }

            foreach (var type in types)
                action(type);
        }
    }
}
