// The same override shapes as Lorvomex.PL.Common.eArchive.API.Interfaces (Lorvomex.PL.Common.eArchive.API's Overrides.cs): Lorvomex.PL.Common.eArchive.API references this
// assembly, so the two cannot share one set of types; IServiceFactory takes these.
using System;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Common base of every override kind, so a single params array can mix kinds; it has no
    /// members itself.
    /// </summary>
    public class ResolverOverride { }

    /// <summary>
    /// Pairs a key with a value; both type arguments must be reference types, so a string or a Type
    /// key fits.
    /// </summary>
    public class GenericOverride<K, T> : ResolverOverride
        where K : class
        where T : class
    {
        public K Key { get; set; }
        public T Value { get; set; }

        public GenericOverride(K key, T value)
        {
            Key = key;
            Value = value;
        }
    }

    /// <summary>
    /// Key is the parameter name, and Value is the value to give that parameter.
    /// </summary>
    public class ParameterOverride : GenericOverride<string, object>
    {
        public ParameterOverride(string parameterName, object parameterValue)
            : base(parameterName, parameterValue)
        {
        }
    }

    /// <summary>
    /// Key is the dependency's Type, and Value is the object to use for it.
    /// </summary>
    public class DependencyOverride : GenericOverride<Type, object>
    {
        public DependencyOverride(Type typeToConstruct, object dependencyValue)
            : base(typeToConstruct, dependencyValue)
        {
        }
    }

    /// <summary>
    /// Key is the property name, and Value is the value to set on that property.
    /// </summary>
    public class PropertyOverride : GenericOverride<string, object>
    {
        public PropertyOverride(string propertyName, object propertyValue)
            : base(propertyName, propertyValue)
        {
        }
    }

    /// <summary>
    /// Key is the target Type, and Value is another override, so overrides can nest.
    /// </summary>
    public class TypeBasedOverride : GenericOverride<Type, ResolverOverride>
    {
        public TypeBasedOverride(Type targetType, ResolverOverride innerOverride)
            : base(targetType, innerOverride)
        {
        }
    }
}
