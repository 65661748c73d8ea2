/*
 * Keeps a name-to-value table for registered enum types and answers lookups by type name and
 * member name. It returns null rather than throwing when either name is unknown. Register reads
 * the enum's fields by reflection into a per-type dictionary keyed by the given name, or by the
 * type's short name. The Lookup overloads only read that cache.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PrilaDex.Common.Interfaces;

namespace PrilaDex.Common.Application
{
    public class EnumValueProvider : IEnumValueProvider
    {
        /// <summary>
        /// Pamięć podręczna wyliczeń
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> cache_ = new Dictionary<string, Dictionary<string, int>>();

        public int? Lookup(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("Brak nazwy typu wyliczeniowego");
            // The last dot splits the type from the member. Color.Red gives Lookup("Color",
            // "Red"), while a.b.Color.Red searches for type a.b.Color, which matches only if it
            // was registered under that full name. A name with no dot returns null.
            var p = name.Split('.');
            if (1 < p.Length)
            {
                var type = string.Join(".", p, 0, p.Length - 1);
                name = p[p.Length - 1];
                return Lookup(type, name);
            }
            return null;
        }

        public int? Lookup(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("Brak nazwy typu wyliczeniowego");
            if (string.IsNullOrEmpty(value))
                throw new ArgumentException("Brak nazwy wartości");
            if (!cache_.TryGetValue(name, out Dictionary<string, int> values)) return null;
            if (!values.TryGetValue(value, out int i)) return null;
            return i;
        }

        public void Register(Type type)
        {
            Register(type?.Name, type);
        }

        public void Register(string name, Type type)
        {
            if (null == type)
                throw new ArgumentNullException();
            if (!type.IsEnum)
                throw new ArgumentException("Typ " + type.FullName + " nie jest typem wyliczeniowym");
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("Brak nazwy typu wyliczeniowego");
            var q = new Dictionary<string, int>();
            // Enum types expose an instance field value__ that holds the underlying value;
            // skipping it leaves only the named members. Convert.ToInt32 throws OverflowException
            // for a member outside the int range, such as a ulong member above int.MaxValue.
            foreach (var f in type.GetFields())
                if (!f.Name.Equals("value__"))
                {
                    var k = f.Name;
                    var v = Convert.ToInt32(f.GetRawConstantValue());
                    q[k] = v;
                }
            // Registering the same name again replaces that type's whole table.
            cache_[name] = q;
        }
    }
}
