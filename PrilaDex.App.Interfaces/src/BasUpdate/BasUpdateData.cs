using System;
using System.Collections.Generic;

namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Field values of the changed record sent along with a notice, by field name (names are not
    /// case-sensitive).
    /// </summary>
    public class BasUpdateData
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Value of the field; null when the field is not present.
        /// </summary>
        public object this[string field]
        {
            get
            {
                object value;
                return fields.TryGetValue(field, out value) ? value : null;
            }
            set { fields[field] = value; }
        }

        /// <summary>
        /// True when the record carries the field.
        /// </summary>
        public bool HasField(string field)
        {
            return fields.ContainsKey(field);
        }
    }
}
