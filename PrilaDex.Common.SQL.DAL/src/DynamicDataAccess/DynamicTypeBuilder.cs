/*
 * Builds a new runtime class through Reflection.Emit. Callers queue property descriptions with
 * AddDynamicProperties, optionally set BaseType and ImplementedInterfaces, then call
 * CreateDynamicType. That call emits a public type with a parameterless constructor and one
 * field-backed read/write property per queued entry. The queue keeps its entries across
 * CreateDynamicType calls until ClearDynamicProperties empties it, so one builder can emit several
 * types with the same properties. Entries are keyed by FieldName: repeats are dropped when added,
 * and names that BaseType already has as public properties are skipped when the type is emitted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
    /// <summary>
    /// Dynamik data with properties from DynamicDataAccessType.
    /// </summary>
    public class DynamicTypeBuilder : IDynamicTypeBuilder
    {
        /// <summary>
        /// These prefixes form the emitted member names: for a normalized name "Title" the field is
        /// "m_Title" and the accessors are "get_Title" and "set_Title", the accessor names C# uses
        /// for properties.
        /// </summary>
        private const string PrivateFieldPrefix = "m_";
        private const string GetterPrefix = "get_";
        private const string SetterPrefix = "set_";

        /// <summary>
        /// Adds the dynamic properties.
        /// </summary>
        /// <param name="propertiesData">The properties data.</param>
        public void AddDynamicProperties(params IDynamicPropertyData[] propertiesData)
        {
            // A null array adds nothing and throws nothing.
            if (propertiesData == null)
                return;

            foreach (var propertyData in propertiesData)
            {
                // Each entry is checked against the entries already queued, including earlier ones
                // from the same array, so of two entries with FieldName "Id" only the first is
                // kept; the comparison is case-sensitive.
                if (dynamicPropertiesData.Any(d => d.FieldName.Equals(propertyData.FieldName)))
                    continue;

                dynamicPropertiesData.Add(propertyData);
            }
        }

        /// <summary>
        /// Base type for creating type.
        /// </summary>
        public Type BaseType { get; set; }

        /// <summary>
        /// Implemented interfaces for creating type.
        /// </summary>
        /// <value>
        /// The implemented interfaces.
        /// </value>
        public IEnumerable<Type> ImplementedInterfaces { get; set; }

        /// <summary>
        /// Clear the added dynamic properties.
        /// </summary>
        public void ClearDynamicProperties()
        {
            dynamicPropertiesData.Clear();
        }

        /// <summary>
        /// Creates the dynamic type.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        public Type CreateDynamicType(string typeName)
        {
            // The calling assembly's display name becomes the module name and the executing
            // assembly's full name becomes the dynamic assembly's name; each call defines a fresh
            // run-only assembly.
            var myType = GetType().Assembly.ToString();
            var assemblyName = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
            var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            var moduleBuilder = assemblyBuilder.DefineDynamicModule(myType);

            // A null BaseType yields a type derived directly from object, and a null
            // ImplementedInterfaces adds no interfaces.
            var typeBuilder = moduleBuilder.DefineType(typeName, TypeAttributes.Public, BaseType, ImplementedInterfaces != null ? ImplementedInterfaces.ToArray() : null);
            typeBuilder.DefineDefaultConstructor(MethodAttributes.Public);

            foreach (var propertyData in dynamicPropertiesData)
            {
                AddDynamicProperty(propertyData, typeBuilder);
            }

            // CreateType completes the emitted type; the queued list is left intact for later
            // calls.
            return typeBuilder.CreateType();
        }

        private void AddDynamicProperty(IDynamicPropertyData propertyData, TypeBuilder typeBuilder)
        {
            if (BaseType != null)
            {
                // The match uses the raw FieldName against BaseType's public properties, so an
                // inherited property with that name stands and no second property is emitted.
                var baseProps = BaseType.GetProperties().Where(p => p.Name == propertyData.FieldName).Count();
                if (baseProps > 0)
                    return;
            }

            // The normalized name is used for the field, the property and the accessors; the raw
            // FieldName is kept only for the column attribute below.
            var fieldName = Utils.NormalizePropertyName(propertyData.FieldName);

            var fieldBuilder = typeBuilder.DefineField(PrivateFieldPrefix + fieldName, propertyData.FieldType, FieldAttributes.Private);
            var propertyBuilder = typeBuilder.DefineProperty(fieldName, PropertyAttributes.HasDefault, propertyData.FieldType, null);

            // The accessors are public and virtual, so they can implement interface members.
            var getterSetterMethodsAttributes = MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.SpecialName;

            var getMethodBuilder = typeBuilder.DefineMethod(GetterPrefix + fieldName, getterSetterMethodsAttributes, propertyData.FieldType, Type.EmptyTypes);

            var setMethodBuilder = typeBuilder.DefineMethod(SetterPrefix + fieldName, getterSetterMethodsAttributes, null, new[] { propertyData.FieldType });

            var getIlGenerator = getMethodBuilder.GetILGenerator();

            // Getter body: push this, load the backing field, return it.
            getIlGenerator.Emit(OpCodes.Ldarg_0);
            getIlGenerator.Emit(OpCodes.Ldfld, fieldBuilder);
            getIlGenerator.Emit(OpCodes.Ret);

            var setIlGenerator = setMethodBuilder.GetILGenerator();

            // Setter body: push this and the incoming value, then store the value into the backing
            // field.
            setIlGenerator.Emit(OpCodes.Ldarg_0);
            setIlGenerator.Emit(OpCodes.Ldarg_1);
            setIlGenerator.Emit(OpCodes.Stfld, fieldBuilder);
            setIlGenerator.Emit(OpCodes.Ret);

            propertyBuilder.SetGetMethod(getMethodBuilder);
            propertyBuilder.SetSetMethod(setMethodBuilder);

            // A raw name containing '#' gets a ColumnAttribute that carries the raw name, so
            // Entity Framework maps the property to the column under that original name rather
            // than under the normalized property name.
            if (propertyData.FieldName.Contains("#"))
            {
                var columnAttributeConstructorParameterTypes = new[] { typeof(string) };
                var columnAttributeConstructor = typeof(System.ComponentModel.DataAnnotations.Schema.ColumnAttribute).GetConstructor(columnAttributeConstructorParameterTypes);
                var attributeBuilder = new CustomAttributeBuilder(columnAttributeConstructor, new object[] { propertyData.FieldName });

                propertyBuilder.SetCustomAttribute(attributeBuilder);
            }
        }

        /// <summary>
        /// Shared queue that AddDynamicProperties fills, CreateDynamicType reads and
        /// ClearDynamicProperties empties.
        /// </summary>
        private List<IDynamicPropertyData> dynamicPropertiesData = new List<IDynamicPropertyData>();
    }
}
