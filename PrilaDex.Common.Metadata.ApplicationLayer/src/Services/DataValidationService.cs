/*
 * Validates XML data below an XPath against field metadata. ValidateXml rebuilds a lookup of the
 * flattened metadata under the root named by the path's first element, keyed by XPath with element
 * indexes removed so repeated elements share one entry. ValidateData then walks the XML, matches
 * each child's index-free path and runs simple-field validation, stamping messages with the
 * child's real indexed XPath.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	using DataMetadata = API.Metadata.DataMetadata;

	public class DataValidationService : IDataValidationService
	{
		private readonly IDataMetadataObjectCreator dataMetadataObjectCreator;
		private readonly IDataToValuesService dataToValuesService;

		private Dictionary<string, DataMetadata> dataMetadata;

		public DataValidationService(
			IDataMetadataObjectCreator dataMetadataObjectCreator,
			IDataToValuesService dataToValuesService)
		{
			this.dataMetadataObjectCreator = dataMetadataObjectCreator;
			this.dataToValuesService = dataToValuesService;
		}

		public DataFieldMessagesList Validate(string xPath, object xmlData)
			=> ValidateXml(xPath, xmlData);

		DataFieldMessagesList ValidateDataMetadata(string xPath, object xmlData)
		{
			var dataMetadata = dataMetadataObjectCreator.GetDataMetadata(xPath.GetFirstElement()).FindByXPath(xPath);
			return Validate(dataMetadata, xPath, xmlData);
		}

		/// <summary>
		/// Recurses over the metadata: a simple field validates the value at its path, and a
		/// complex field merges its children's messages. A complex field that may repeat and has
		/// exactly one field is treated as a list, validating that field at indexes 1 through the
		/// child count. A count of 3 checks three children and a count of 0 checks none.
		/// </summary>
		DataFieldMessagesList Validate(DataMetadata dataMetadata, string xPath, object xmlData)
		{
			DataFieldMessagesList result = null;

			if(dataMetadata is SimpleDataMetadata smdata)
			{
				result = smdata.Validation?.Validate(dataToValuesService.GetValueByXPath(xmlData, xPath, smdata.Type));
				if(result != null)
					foreach(DataFieldMessage dfm in result)
						dfm.XPath = xPath;
			}
			else
			{
				var ldata = result = new DataFieldMessagesList();
				if(dataMetadata is ComplexDataMetadata cmdata)
				{
					if(cmdata.MaxOccurs > 1 && cmdata.Fields.Count == 1)
					{
						int count = dataToValuesService.GetNumberOfChildren(xmlData, xPath);
						for(int i = 1; i <= count; i++)
						{
							var childDataMetadata = cmdata.Fields[0];
							var childPath = XPathExtensions.JoinWithRoot(xPath, childDataMetadata.Name.MakeElementIndex(i));
							var childMessages = Validate(childDataMetadata, childPath, xmlData);
							if(childMessages != null)
								ldata.AddRange(childMessages);
						}
					}
					else
					{
						foreach(var childDataMetadata in cmdata.Fields)
						{
							var childMessages = Validate(childDataMetadata, XPathExtensions.JoinWithRoot(xPath, childDataMetadata.Name), xmlData);
							if(childMessages != null)
								ldata.AddRange(childMessages);
						}
					}
				}
			}

			return result;
		}

		DataFieldMessagesList ValidateXml(string xPath, object xmlData)
		{
			dataMetadata = new Dictionary<string, DataMetadata>();
			dataMetadataObjectCreator.GetDataMetadata(xPath.GetFirstElement())
				.GetAsFlatList<DataMetadata>()
				.ForEach(x => dataMetadata.Add(x.XPath.RemoveElementIndexes(), x));

			DataFieldMessagesList result = new DataFieldMessagesList();
			// If the path does not resolve to an element, the empty list is returned.
			if(dataToValuesService.GetValueByXPath(xmlData, xPath, null) is XElement xParent)
				ValidateData(xParent, ref result);

			return result;
		}

		void ValidateData(XElement xParent, ref DataFieldMessagesList result)
		{
			foreach(var xChild in xParent.Elements().ToList())
			{
				var childXPath = xChild.GetXPath();
				var childElement = childXPath.RemoveElementIndexes();
				// Elements with no matching metadata are skipped along with their whole subtree. A
				// simple field without validation also takes the recursive branch, where an
				// element with no child elements adds nothing.
				if(dataMetadata.ContainsKey(childElement))
				{
					if(dataMetadata[childElement] is SimpleDataMetadata smdata && smdata.HasValidation)
					{
						var xValue = xChild.Value.ToType(smdata.Type);
						var validationResult = smdata.Validation.Validate(xValue);
						if(validationResult != null)
						{
							foreach(var dfm in validationResult)
								dfm.XPath = childXPath;
							result.AddRange(validationResult);
						}
					}
					else
						ValidateData(xChild, ref result);
				}
			}
		}
	}
}
