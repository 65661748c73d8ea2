/*
 * Emits a new public class at runtime whose properties come from the registered
 * IDynamicPropertyData entries. Callers register properties with AddDynamicProperties and may set
 * BaseType and ImplementedInterfaces. They then call CreateDynamicType, which builds the type in a
 * fresh run-only dynamic assembly with one field-backed get/set pair per entry. The registered
 * list persists across CreateDynamicType calls until ClearDynamicProperties empties it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using PrilaDex.Common.Metadata.API.Tools;
using AppInterfaces = PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server
{
    public class DynamicTypeBuilder
    {
        #region Constants
        private const string PrivateFieldPrefix = "m_";
        private const string GetterPrefix = "get_";
        private const string SetterPrefix = "set_";
        #endregion

        #region Private Fields
        /// <summary>
        /// Insertion order here is the order in which properties are emitted; names are kept unique
        /// by ordinal, case-sensitive comparison.
        /// </summary>
        private List<AppInterfaces.IDynamicPropertyData> dynamicPropertiesData = new List<AppInterfaces.IDynamicPropertyData>();
        #endregion

        #region Public Methods
        /// <summary>
        /// A null array is ignored. An entry whose FieldName is already registered is dropped, so
        /// the first registration wins: adding ("Id", int) then ("Id", string) keeps int.
        /// </summary>
        public void AddDynamicProperties(params AppInterfaces.IDynamicPropertyData[] propertiesData)
        {
            if (propertiesData == null)
                return;

            foreach (AppInterfaces.IDynamicPropertyData propertyData in propertiesData)
            {
                //Czy takie pole już było określone
                if (!dynamicPropertiesData.Any(d => d.FieldName.Equals(propertyData.FieldName)))
                    dynamicPropertiesData.Add(propertyData);
            }
        }

        public Type CreateDynamicType(string typeName)
        {
            // Each call defines a separate dynamic assembly, so types from repeated calls never
            // share an assembly, even with the same typeName.
            var assemblyName = new AssemblyName("DynamicTypeBuilder");
            var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            var moduleBuilder = assemblyBuilder.DefineDynamicModule("MainModule");

            // The full name prefixes typeName with DynamicTypeBuilder.Dynamic, so Customer becomes
            // DynamicTypeBuilder.DynamicCustomer; a null BaseType leaves object as the base class.
            TypeBuilder typeBuilder = moduleBuilder.DefineType("DynamicTypeBuilder.Dynamic" + typeName,
                TypeAttributes.Public
                | TypeAttributes.AutoClass,
                BaseType,
                ImplementedInterfaces != null ? ImplementedInterfaces.ToArray() : null);

            // The public parameterless constructor lets Activator.CreateInstance build instances
            // of the emitted type.
            typeBuilder.DefineDefaultConstructor(MethodAttributes.Public);

            foreach (AppInterfaces.IDynamicPropertyData propertyData in dynamicPropertiesData)
                AddDynamicProperty(propertyData, typeBuilder);

            return typeBuilder.CreateType();
        }


        public void ClearDynamicProperties()
        {
            dynamicPropertiesData.Clear();
        }

        public Type BaseType { get; set; }
        public IEnumerable<Type> ImplementedInterfaces { get; set; }
        #endregion


        #region Private Methods
        /// <summary>
        /// Skips any name that BaseType already exposes as a public property, so the inherited
        /// property is used instead of a new one.
        /// </summary>
        private void AddDynamicProperty(AppInterfaces.IDynamicPropertyData propertyData, TypeBuilder typeBuilder)
        {
            // Add this property only if it is not already present in the base type.
            if (BaseType != null && BaseType.GetProperties().Where(p => p.Name == propertyData.FieldName).Count() > 0)
                return;

            var propertyName = ObjectHelper.MakePropertyName(propertyData.FieldName);

            // Define a backing field.
            var fieldBuilder = typeBuilder.DefineField(PrivateFieldPrefix + propertyName, propertyData.FieldType, FieldAttributes.Private);

            // Define attributes.
            var attributes = PropertyAttributes.HasDefault;

            // Define the property.
            var propertyBuilder = typeBuilder.DefineProperty(propertyName, attributes, propertyData.FieldType, null);

            // Property access for specified property.
            var access = MethodAttributes.Family | MethodAttributes.FamANDAssem |
                         MethodAttributes.HideBySig | MethodAttributes.SpecialName;

            // Define the "get" accessor method.
            var getAccessor = typeBuilder.DefineMethod(GetterPrefix + propertyName, access, propertyData.FieldType, Type.EmptyTypes);

            // Define the "set" accessor method.
            var setAccessor = typeBuilder.DefineMethod(SetterPrefix + propertyName, access, null, new Type[] { propertyData.FieldType });

            // Intermediate Language stuff...
            var iLStyleGenerator = getAccessor.GetILGenerator();
            // The getter loads this (argument 0) and reads the backing field. The accessors'
            // Family (4) ORed with FamANDAssem (2) gives 6, the MethodAttributes.Public access
            // value.
            iLStyleGenerator.Emit(OpCodes.Ldarg_0);
            iLStyleGenerator.Emit(OpCodes.Ldfld, fieldBuilder);
            iLStyleGenerator.Emit(OpCodes.Ret);

            var setILGenerator = setAccessor.GetILGenerator();
            // The setter pushes this and the incoming value (argument 1), then stores the value
            // into the backing field.
            setILGenerator.Emit(OpCodes.Ldarg_0);
            setILGenerator.Emit(OpCodes.Ldarg_1);
            setILGenerator.Emit(OpCodes.Stfld, fieldBuilder);
            setILGenerator.Emit(OpCodes.Ret);

            // Link get and set methods to the property.
            propertyBuilder.SetGetMethod(getAccessor);
            propertyBuilder.SetSetMethod(setAccessor);

            // Dodaje atrybut, pozwalający ORM na powiązanie właściwości i kolumny pochodzącej z SQL o tej samej nazwie.
            if (propertyData.FieldName.Contains("#"))
            {
                // Only names containing # get a Column attribute carrying the raw FieldName, since
                // the property itself is named after ObjectHelper.MakePropertyName's result.
                var attribute2 = new CustomAttributeBuilder(typeof(System.ComponentModel.DataAnnotations.Schema.ColumnAttribute).GetConstructor(new Type[] { typeof(string) }), new object[] { propertyData.FieldName });
                propertyBuilder.SetCustomAttribute(attribute2); ;
            }


        }
        #endregion



    }
}
