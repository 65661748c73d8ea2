/*
 * Provides values for property references in operation conditions by reading them from the
 * operation's data. A dotted property name becomes a path under the operation's data XPath, and
 * the value is typed from metadata when that path names a simple member. Function expressions are
 * not supported.
 */
using System;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Extensions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	internal class OperationConditionValueProvider : IValueProvider
	{
		private readonly IDataToValuesService dataToValuesService;

		private readonly DataMetadata loadedDataMetadata;

		private readonly ExecuteOperationArgs operationArgs;

		public OperationConditionValueProvider(IDataToValuesService dataToValuesService, IDataMetadataObjectCreator dataMetadataObjectCreator, ExecuteOperationArgs operationArgs)
		{
			this.dataToValuesService = dataToValuesService;
			// The metadata is loaded once, when the provider is created, and reused for every
			// property lookup.
			this.loadedDataMetadata = dataMetadataObjectCreator.GetDataMetadata(operationArgs.DataXPath);
			this.operationArgs = operationArgs;
		}

		public object Get(PropertyExpression property)
		{
			string memberXPath = property.Name;
			// Dots in the name become path separators joined under the data root. For example,
			// "Address.City" becomes Address and City joined under DataXPath.
			string reelMemberXPath = XPathExtensions.JoinWithRoot(operationArgs.DataXPath, memberXPath.Replace(".", XPathExtensions.Separator));
			var memberMd = loadedDataMetadata.FindByXPath(reelMemberXPath) as SimpleDataMetadata;
			// When the path is not a simple member, the type passed is null.
			object value = this.dataToValuesService.GetValueByXPath(operationArgs.Data, reelMemberXPath, memberMd?.Type);
			return value;
		}

		public object Get(FunctionExpression function)
		{
			throw new NotSupportedException();
		}
	}
}
