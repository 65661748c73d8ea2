using System;
using System.Collections.Generic;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
    /// <summary>
    /// Iterfase defining dynamic type builder.
    /// </summary>
    public interface IDynamicTypeBuilder
    {
        /// <summary>
        /// Adds the dynamic properties.
        /// </summary>
        /// <param name="pairs">The meta data pairs.</param>
        void AddDynamicProperties(params IDynamicPropertyData[] pairs);

        /// <summary>
        /// Creates the dynamic type.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        Type CreateDynamicType(string typeName);

        /// <summary>
        /// Clear the added dynamic properties.
        /// </summary>
        void ClearDynamicProperties();

        /// <summary>
        /// Base type for creating type.
        /// </summary>
        Type BaseType { get; set; }

        /// <summary>
        /// Implemented interfaces for creating type.
        /// </summary>
        /// <value>
        /// The implemented interfaces.
        /// </value>
        IEnumerable<Type> ImplementedInterfaces { get; set; }

    }
}
