/*
 * Declares a class attribute that lists property names together with a storage scope and a
 * parametrization level, dropping duplicate names as they arrive. It also defines a serializable
 * name-to-value store whose reads return null for absent names and whose writes are limited to the
 * assembly.
 */
namespace Lorvomex.Common.Defs
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// AllowMultiple lets one class carry several of these, e.g. with different scopes, and
    /// Inherited makes them visible on derived classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true, Inherited=true)]
    public class DaltedorParametrizedAttribute : Attribute
    {
        List<string> propertyNames;

        ConfigEntryScope storeScope = ConfigEntryScope.User;
        ParametrizationLevel level = ParametrizationLevel.PerClass;
        
        public DaltedorParametrizedAttribute(ConfigEntryScope storeScope, ParametrizationLevel level, params string[] propertyNames)
        {
            this.storeScope  = storeScope;
            this.level       = level;
            this.propertyNames = new List<string>();

            // Duplicates are dropped and first-occurrence order is kept, so ("A","B","A") yields
            // ["A","B"].
            foreach (var propertyName in propertyNames)
            {
                if (!this.propertyNames.Contains(propertyName))
                    this.propertyNames.Add(propertyName);
            }
        }

        public ConfigEntryScope StoreScope
        {
            get { return this.storeScope; }
            set { this.storeScope = value;}
        }

        public ParametrizationLevel Level
        {
            get { return this.level; }
            set { this.level = value;}
        }

        public string[] PropertyNames
        {
            // Each call returns a fresh array, so callers cannot change the stored list through
            // it.
            get { return this.propertyNames.ToArray(); }
        }
    }


    [Serializable]
    class DaltedorObjectParametersItem
    {
        private System.Collections.Generic.Dictionary<string, object > values;

        internal DaltedorObjectParametersItem()
        {
            this.values = new System.Collections.Generic.Dictionary<string, object>();
        }

        public object this[string propName]
        {
            get
            {
                // A missing name and a stored null both read as null; use PropertyIsCollected to
                // tell them apart.
                if (!this.values.ContainsKey(propName))
                    return null;
                else
                    return this.values[propName];
            }

            internal set
            {
                // This adds a new name or overwrites an existing one, so a name never appears
                // twice.
                if (!this.values.ContainsKey(propName))
                    this.values.Add(propName, value);
                else
                    this.values[propName] = value;
            }
        }

        public bool PropertyIsCollected(string propName)
        {
            return this.values.ContainsKey(propName);
        }

        public ReturnType StoredValue<ReturnType>(string propName) where ReturnType : class
        {
            // The as cast gives null both for a missing name and for a value of another type.
            return this[propName] as ReturnType;
        }
    }
}
