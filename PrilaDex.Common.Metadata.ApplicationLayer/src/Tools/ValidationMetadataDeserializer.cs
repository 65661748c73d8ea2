using PrilaDex.Common.Metadata.API.Metadata;
using System;
using System.Xml;
using System.Xml.Linq;
namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// Reads the Validation element of a DataMetadata XML element into validation rules. Each child
    /// element is one rule (MaxLength, DuplicateValue, Single); a rule with Severity="Warning" is a
    /// warning, any other an error. The rule's message is its ErrorMessage attribute or a message
    /// naming the field.
    /// </summary>
    public class ValidationMetadataDeserializer
    {
        public ValidationMetadata ParseValidation(XElement validationElement, string visibleName, Type type)
        {
            if (validationElement == null || !validationElement.HasElements)
                return null;

            var validation = new ValidationMetadata();
            foreach (var ruleElement in validationElement.Elements())
            {
                var item = CreateItem(ruleElement, visibleName);
                if (item == null)
                    continue;

                if (string.Equals(ruleElement.Attribute("Severity")?.Value, "Warning", StringComparison.OrdinalIgnoreCase))
                    validation.WarningItems.Add(item);
                else
                    validation.ErrorItems.Add(item);
            }

            return validation.ErrorItems.Count > 0 || validation.WarningItems.Count > 0 ? validation : null;
        }

        private ValidationItem CreateItem(XElement ruleElement, string visibleName)
        {
            var error = ruleElement.Attribute("ErrorMessage")?.Value;
            switch (ruleElement.Name.LocalName)
            {
                case "MaxLength":
                    var maxLength = XmlConvert.ToInt32(ruleElement.Value);
                    return new MaxLengthValidationItem
                    {
                        MaxLength = maxLength,
                        Error = error ?? $"Pole '{visibleName}' może mieć najwyżej {maxLength} znaków."
                    };
                case "DuplicateValue":
                    return new DuplicateValueValidationItem
                    {
                        Error = error ?? $"Wartość pola '{visibleName}' powtarza się."
                    };
                case "Single":
                    return new SingleValidationItem
                    {
                        Error = error
                    };
                default:
                    // Rules this reader does not know are left out rather than failing the metadata.
                    return null;
            }
        }
    }
}
