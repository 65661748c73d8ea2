using Lorvomex.PL.Common.eArchive.API.Tools;
using Lorvomex.PL.Common.eArchive.DTO;
using Xunit;

namespace Backend.Tests.eArchive
{
	/// <summary>
	/// The wire names of the e-archive enums: a member with an EnumMember attribute is written and read as its
	/// EnumMember value (the FA(3) schema as "V13775"), one without as its own name.
	/// </summary>
	public class EnumMemberSerializerTests
	{
		[Fact]
		public void SchemaVersionTravelsAsItsEnumMemberValue()
		{
			Assert.Equal("V13775", EnumMemberSerializer.ToString(KSeFInvoiceSchemaVersion.V3));
			Assert.Equal(KSeFInvoiceSchemaVersion.V3, EnumMemberSerializer.ToEnum<KSeFInvoiceSchemaVersion>("V13775"));
			Assert.Equal("UNDEFINED", EnumMemberSerializer.ToString(KSeFInvoiceSchemaVersion.UNDEFINED));
			Assert.Equal(KSeFInvoiceSchemaVersion.UNDEFINED, EnumMemberSerializer.ToEnum<KSeFInvoiceSchemaVersion>(null));
		}
	}
}
