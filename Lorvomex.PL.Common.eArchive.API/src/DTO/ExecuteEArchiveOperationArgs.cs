/*
 * Base for operation arguments: an integer id plus a string-keyed dictionary through which
 * subclasses store their typed properties by name.
 */
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.API.DTO
{
    public class ExecuteEArchiveOperationArgs
    {
        public int id;

        Dictionary<string, object> _attributes;

        public Dictionary<string, object> attributes
        {
            get
            {
                // Created on first read, and again if the setter stored null, so the getter never
                // returns null.
                if (_attributes == null)
                {
                    _attributes = new Dictionary<string, object>();
                }
                return _attributes;
            }
            set { _attributes = value; }
        }

        protected object GetAttribute(string name)
        {
            if (attributes.ContainsKey(name))
                return attributes[name];

            return null;
        }

        /// <summary>
        /// Adds or overwrites, so setting one name twice keeps the last value instead of throwing
        /// on a duplicate key.
        /// </summary>
        protected void SetAttribute(string name, object value)
        {
            if (attributes.ContainsKey(name))
            {
                attributes[name] = value;
            }
            else
            {
                attributes.Add(name, value);
            }
        }
    }
}
