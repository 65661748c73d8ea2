using System;
using PrilaDex.HandelBusinessLayer.Converters;
using PrilaDex.HandelBusinessLayer.Entities.Products;
using PrilaDex.HandelBusinessLayer.Enums;
using PrilaDex.HandelBusinessLayer.Fabrics;
using Xunit;

namespace Backend.Tests.Handel
{
	public class ProductTypeChangeTests
	{
		[Fact]
		public void ArticleChangedToServiceKeepsItsRowAndRetypesIt()
		{
			// Changing a product's type in the sales module builds the new kind on the same flat row
			// (ProductsConverter through ProductFabric); a kind the module does not support is refused.
			var converter = new ProductsConverter(new ProductFabric());
			var article = new Article(new ProductFlatView()) { Name = "Woda 0,5 l", Shortcut = "WODA05" };

			var service = Assert.IsType<Service>(converter.ChangeType(article, ProductType.Service));

			Assert.Same(article.ProductFlatView, service.ProductFlatView);
			Assert.Equal(ProductType.Service, service.ProductFlatView.Type);
			Assert.Equal("Woda 0,5 l", service.Name);
			Assert.Equal("WODA05", service.Shortcut);
			Assert.Same(service, converter.ChangeType(service, ProductType.Service));
			Assert.Throws<NotSupportedException>(() => converter.ChangeType(service, ProductType.MarginService));
		}
	}
}
