/*
 * Holds one configuration value tagged with a scope and a name. Identity is the pair of scope and
 * name only: Equals and GetHashCode ignore the stored value, so two entities that differ only in
 * Value compare equal and hash alike.
 */
using System;

namespace Lorvomex.Common.Defs
{
    [Serializable()]
    public class ConfigEntity
    {
        private ConfigEntryScope scope;
        private string entityName;
        private object value;

        public ConfigEntity(ConfigEntryScope scope, string entityName, object value)
        {
            this.scope = scope;
            this.entityName = entityName;
            this.value = value;
        }

        /// <summary>
        /// Leaves Value null, which ToString then prints as the text null.
        /// </summary>
        public ConfigEntity(ConfigEntryScope scope, string entityName)
            : this(scope, entityName, null)
        {
        }

        public ConfigEntryScope Scope
        {
            get
            {
                return scope;
            }
            set
            {
                scope = value;
            }
        }

        public string EntityName
        {
            get
            {
                return entityName;
            }
            set
            {
                entityName = value;
            }
        }

        public object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Combines only scope and name with XOR, matching Equals, so changing Value never changes
        /// the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return scope.GetHashCode() ^ entityName.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            ConfigEntity other = obj as ConfigEntity;
            if (other == null)
            {
                // Reached for null or any non-ConfigEntity argument; object's reference equality
                // then yields false, since this instance is a ConfigEntity and obj is not.
                return base.Equals(obj);
            }
            else
            {
                return this.EntityName == other.EntityName && this.Scope == other.Scope;
            }
        }

        public override string ToString()
        {
            // Renders scope, then a dot, then the name, then " = " and the value, for example a
            // name Timeout with value 30 gives "<scope>.Timeout = 30"; a null value prints as
            // "null".
            return string.Format("{0}.{1} = {2}", scope, entityName, value != null ? value.ToString() : "null");
        }
    }
}
