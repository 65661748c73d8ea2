using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// The data and UI metadata of one form as the DTOs over them read and change them: values by
    /// XPath (with change tracking), UI attributes of items and validation messages.
    /// </summary>
    public interface IDataAndUIMetadataManipulationService
    {
        string GetOriginalValue(string xPath);
        string GetValue(string xPath);
        void SetValue(object value, string xPath, bool registerChanges = true);
        void RollbackDataChanges(string xPath);
        void SetXmlData(object value);
        object GetXmlData();
        object GetAttribute(XPath xPath, string attribute);
        void SetAttribute(XPath xPath, string attribute, object value);
        void AddValidation(string message, MessageSeverity type = MessageSeverity.Error, string xPath = null);
        bool Validate(string xPath);
    }
}
