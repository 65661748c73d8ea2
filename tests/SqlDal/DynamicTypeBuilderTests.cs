using System;
using PrilaDex.Common.SQL.DAL.DynamicDataAccess;
using Xunit;

namespace Backend.Tests.SqlDal
{
	/// <summary>
	/// PrilaDex.Common.SQL.DAL's DynamicTypeBuilder makes a type with a property for each field given; the type may
	/// implement interfaces whose properties those fields supply.
	/// </summary>
	public class DynamicTypeBuilderTests
	{
		public interface INamed
		{
			string Name { get; set; }
		}

		[Fact]
		public void FieldPropertiesImplementTheInterface()
		{
			var builder = new DynamicTypeBuilder { ImplementedInterfaces = new[] { typeof(INamed) } };
			builder.AddDynamicProperties(new DynamicPropertyData { FieldName = "Name", FieldType = typeof(string) });

			var named = (INamed)Activator.CreateInstance(builder.CreateDynamicType("Contractor"));
			named.Name = "Firma";

			Assert.Equal("Firma", named.Name);
		}
	}
}
