/*
 * Maps classifications to custom fields. The definition id is a GUID string naming a
 * classification, whose dimensions become field definitions and whose stored dimension values are
 * read as field values or written from a dictionary. Null, empty or unparsable ids give an empty
 * sequence, false or no write.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class CustomFieldsService : ICustomFieldsService
	{
		private readonly IClassificationDataRepository classificationDataRepository;
		private readonly IClassificationRepository classificationRepository;

		public CustomFieldsService(IClassificationDataRepository classificationDataRepository, IClassificationRepository classificationRepository)
		{
			this.classificationDataRepository = classificationDataRepository;
			this.classificationRepository = classificationRepository;
		}

 		/// <summary>
 		/// This is an iterator, so neither the parse nor the repository lookup runs until the
 		/// result is enumerated. Dimensions without a Dimension are left out.
 		/// </summary>
 		public IEnumerable<CustomFieldDefinition> GetCustomFieldsDefinitions(string customFieldsDefinitionId)
 		{
 			if(!string.IsNullOrEmpty(customFieldsDefinitionId))
 			{
 				if(!Guid.TryParse(customFieldsDefinitionId, out var guid))
 					yield break;
 				var classification = classificationRepository.GetClassification(guid);
 				if (classification?.ClassificationDefinition?.ClassificationDimensions != null)
 				{
 					foreach(var classificationDimension in classification?.ClassificationDefinition?.ClassificationDimensions)
 					{
 						if (classificationDimension.Dimension != null)
 						{
 							var customFieldDefinition = new CustomFieldDefinition()
 							{
  								InitValue = classificationDimension.DefaultValue,
 								Id = classificationDimension.Dimension.Id,
 								Symbol = classificationDimension.Dimension.Symbol,
 								VisibleName = classificationDimension.Dimension.Name,
 								Description = classificationDimension.Dimension.Name,
 								Type = classificationDimension.Dimension.Type,
 								Order = classificationDimension.DimOrder,
 								IsVisible = classificationDimension.DimVisible,
 								IsReadOnly = !classificationDimension.DimActive,
  								ElementKindId = classificationDimension.Dimension.ElementKindId,
 								ElementKindGuid = classificationDimension.Dimension.ElementKindGuid
 							};
 							// A dimension with no type that refers to an element kind by a
 							// non-negative id or a set GUID becomes a key field: int when the
 							// classification uses integer foreign keys, Guid otherwise. For
 							// example, ElementKindId 5 with UseIntFK true gives typeof(int). A
 							// null id counts as -1 and does not qualify.
 							if(customFieldDefinition.Type == null && ((customFieldDefinition.ElementKindId ?? -1) >= 0 || (customFieldDefinition.ElementKindGuid ?? Guid.Empty) != Guid.Empty))
 								customFieldDefinition.Type = classification.UseIntFK ? typeof(int) : typeof(Guid);
 	 						yield return customFieldDefinition;
 						}
 					}
				}
 			}
 		}

 		/// <summary>
 		/// This is also deferred. A null result from the repository yields an empty sequence, and
 		/// only the symbol and value of each stored entry are copied.
 		/// </summary>
 		public IEnumerable<CustomFieldValue> GetCustomFields(string customFieldsDefinitionId, int dataId)
 		{
 			if(!string.IsNullOrEmpty(customFieldsDefinitionId))
 			{
 				if(!Guid.TryParse(customFieldsDefinitionId, out var guid))
 					yield break;
 				var fields = classificationDataRepository.GetData(dataId, guid);
 				if (fields != null)
 				{
 					foreach(var field in fields)
 					{
 						yield return new CustomFieldValue()
 						{
 							Symbol = field.Symbol,
 							Value = field.Value
 						};
 					}
 				}
			}
		}

		public void SetCustomField(string customFieldsDefinitionId, int dataId, IDictionary<string, object> customFieldValues)
		{
			if(customFieldValues == null || customFieldValues.Count == 0)
				return;

			if(string.IsNullOrEmpty(customFieldsDefinitionId) || !Guid.TryParse(customFieldsDefinitionId, out var guid))
 				return;
	
			List<DimensionValue> dimensionValues = new List<DimensionValue>();
 			// Each dictionary key becomes a dimension symbol with its value, and all of them are
 			// passed to the repository in one call.
 			foreach(var item in customFieldValues)
	 			dimensionValues.Add(new DimensionValue() { Symbol = item.Key, Value = item.Value });

  			classificationDataRepository.SetData(dataId, guid, dimensionValues);
	
		}

		public bool CheckIfDataHaveCustomFields(string customFieldsDefinitionId)
		{
			// Only the id format is checked: any GUID string returns true without consulting
			// either repository.
			if(string.IsNullOrEmpty(customFieldsDefinitionId) || !Guid.TryParse(customFieldsDefinitionId, out _))
				return false;
			return true;
		}
	}
}
