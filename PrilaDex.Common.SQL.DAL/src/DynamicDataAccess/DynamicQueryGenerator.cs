/*
 * Turns property descriptions into a runtime entity type through the type builder and wraps that
 * type in a DynamicDbContext for a given table. RegisterTypes must come first, because
 * CreateDynamicDb builds on the properties it left in the builder.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
	public class DynamicQueryGenerator : IDynamicQueryGenerator
	{
		private IDynamicTypeBuilder typeBuilder;

		public DynamicQueryGenerator(IDynamicTypeBuilder typeBuilder)
		{
			this.typeBuilder = typeBuilder;
		}

		public void RegisterTypes(IDynamicPropertyData[] propertiesData, Type baseType = null, IEnumerable<Type> implementedInterfaces = null)
		{
			typeBuilder.BaseType = baseType;
			typeBuilder.ImplementedInterfaces = implementedInterfaces;

			// Clearing first makes each registration replace the previous property set instead of
			// extending it.
			typeBuilder.ClearDynamicProperties();
			typeBuilder.AddDynamicProperties(propertiesData);
		}

		public IDynamicDbBase CreateDynamicDb(string tableName, string schemaName, object[] parameters, params IDynamicPropertyData[] propertiesData)
		{
			if (propertiesData != null)
			{
				typeBuilder.AddDynamicProperties(propertiesData);
			}

			// Extra properties add to the registered ones; a created object that does not
			// implement IDynamicDbBase becomes null.
			return Activator.CreateInstance(typeof(DynamicDbContext<>).MakeGenericType(typeBuilder.CreateDynamicType(tableName)), tableName, schemaName, parameters) as IDynamicDbBase;
		}
	}
}
