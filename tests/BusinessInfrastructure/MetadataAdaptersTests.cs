using System;
using Lorvomex.Common.Resources;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Business.Infrastructure.Contractors.Repositories;
using PrilaDex.Common.Business.Infrastructure.Extensions;
using PrilaDex.Common.Business.Infrastructure.Users.Services;
using PrilaDex.Users.ApplicationLayer.Interceptors;
using Xunit;
using BusinessClassification = PrilaDex.Common.Business.Interfaces.Classifications.DTO.Classification;

namespace Backend.Tests.BusinessInfrastructure
{
	/// <summary>
	/// What the business infrastructure hands to the metadata layer: operation codes decoded for the
	/// product line, and classifications converted to the metadata DTOs.
	/// </summary>
	public class MetadataAdaptersTests
	{
		private class FixedProductLine : IProductLineInfo
		{
			public FixedProductLine(SageProductLine line) { ProductLine = line; }
			public SageProductLine ProductLine { get; }
			public string ProductLineName => ProductLine.ToString();
		}

		[Fact]
		public void APerLineOperationCodeGivesTheIdOfTheProductLine()
		{
			Guid erpId = Guid.NewGuid();
			string code = "{'Lorvomex':'12','LorvomexERP':'" + erpId + "'}";

			var start = new OperationIdFromStringDecoderAdapter(new OperationIdFromStringDecoder(new FixedProductLine(SageProductLine.LorvomexStart)));
			var erp = new OperationIdFromStringDecoderAdapter(new OperationIdFromStringDecoder(new FixedProductLine(SageProductLine.LorvomexERP2014)));

			Assert.Equal(12, start.Decode(code).Id);
			Assert.Equal(erpId, erp.Decode(code).Id);
		}

		[Fact]
		public void AClassificationWithoutDefinitionIsConvertedWithoutOne()
		{
			// ClassificationRepository gives a classification no definition when the stored one has none.
			Guid guid = Guid.NewGuid();
			var converted = new BusinessClassification { Guid = guid, UseIntFK = true }.MetadataConvert();

			Assert.Equal(guid, converted.Guid);
			Assert.True(converted.UseIntFK);
			Assert.Null(converted.ClassificationDefinition);
		}

		[Fact]
		public void ATradeDictionaryElementAskedForByFilterIdIsTheOneWithThatId()
		{
			// The price kinds are a fixed list: Brutto (1) and Netto (2).
			var repository = new ContractorTradeDictionaryElementsRepository(null, null);

			Assert.Equal("Netto", repository.GetElement("PriceKinds", null, 2).Title);
		}
	}
}
