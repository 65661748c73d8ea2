/*
 * Describes one dynamic property by name and type for the type builder.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using System;

namespace PrilaDex.Common.SQL.DAL.DynamicDataAccess
{
	public class DynamicPropertyData : IDynamicPropertyData
	{
		public string FieldName { get; set; }
		public Type FieldType { get; set; }
	}
}
