/*
 * Checks that EntityDataMetadataGenerator flattens an Order whose Customer property is itself a
 * class. Every inner element of the root is simple, and the nested Customer's Name follows Number
 * in declaration order.
 */
using System.Linq;
using PrilaDex.Common.Metadata.ApplicationLayer.Server;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// Data metadata generated from an entity class whose property holds another entity class.
	/// </summary>
	public class EntityDataMetadataGeneratorTests
	{
		public class Customer
		{
			public string Name { get; set; }
		}

		public class Order
		{
			public string Number { get; set; }
			public Customer Customer { get; set; }
		}

		[Fact]
		public void FlatMetadataTakesTheFieldsOfANestedEntity()
		{
			var metadata = new EntityDataMetadataGenerator().GetDataMetadataXDocument(typeof(Order));

			var inner = metadata.Root.Element("InnerElements").Elements().ToList();
			Assert.All(inner, e => Assert.Equal("SimpleDataMetadata", e.Name.LocalName));
			// Customer gives no element of its own, only its Name.
			Assert.Equal(new[] { "Number", "Name" }, inner.Select(e => e.Element("Name").Value));
		}
	}
}
