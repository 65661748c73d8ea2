/*
 * Asks a data operations service, for one data path, whether each operation can execute against
 * freshly built initial data. The path's first element names the data, and its metadata yields the
 * initial data. Each operation is checked with that data and IsEdited set to false.
 */
using System.Collections.Generic;
using System.Reflection;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class CanExecuteChecker : ICanExecuteChecker
	{
		private readonly IDataMetadataObjectCreator dataMetadataObjectCreator;
		private readonly IXmlCreationService xmlCreationService;

		public CanExecuteChecker(
			IDataMetadataObjectCreator dataMetadataObjectCreator,
			IXmlCreationService xmlCreationService)
		{
			this.dataMetadataObjectCreator = dataMetadataObjectCreator;
			this.xmlCreationService = xmlCreationService;
		}

		public void CheckIfServiceHaveCanExecutes(IDataOperationsService service)
		{
		}

		IList<string> GetServicePaths(IDataOperationsService service)
		{
			if(service == null)
				return new List<string>() { };

			// Reads a public DataXPaths property by reflection. A missing property yields null, as
			// does a value that is not an IList of strings.
			return service.GetType()
				.GetProperty("DataXPaths")?
				.GetValue(service) as IList<string>;
		}

		void CheckCanExecutesForPath(IDataOperationsService service, string path)
		{
			var operations = service.GetOperations(path);
			ExecuteOperationArgs args = null;
			OperationResult result = null;

			var dataName = XPathExtensions.GetFirstElement(path);
			var dataMetadata = dataMetadataObjectCreator.GetDataMetadata(dataName);
			var initData = xmlCreationService.GetInitialData(dataMetadata);
			Dictionary<string, object> additionalParams = new Dictionary<string, object>()
			{
  				{ "IsEdited", false } 
			};

			foreach(var operation in operations)
			{
				// Each operation gets its own argument object, but all of them share the same
				// initial data and parameter dictionary instances.
				args   = new ExecuteOperationArgs(path, operation.OperationName, initData, additionalParams);
				result = service.CanExecuteOperation(args);
				WarnIfNoCanExecute(service, result);
			}
		}

		void WarnIfNoCanExecute(IDataOperationsService service, OperationResult result)
		{
			if(result.IsError)
			{
			}
		}
	}
}
