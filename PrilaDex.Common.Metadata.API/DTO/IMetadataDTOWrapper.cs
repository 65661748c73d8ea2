/*
 * Declares the common contract of every metadata DTO. It gives the element's place in the data
 * (root, parent, element name, position and paths) and the services it works through. It holds
 * change tracking, UI attributes and messages for the element. It also offers lookups of custom
 * and dictionary fields and comparison with another DTO. IComplexTypeWrapper,
 * ICollectionTypeWrapper and ISimpleTypeWrapper build on it.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A typed view (DTO) of one element of metadata-described data: its place in the data, its
    /// value's UI attributes and messages, and the services it works through.
    /// </summary>
    public interface IMetadataDTOWrapper
    {
        IDataToValuesService DataToValuesService { get; }
        IDatabaseService DatabaseService { get; }
        IOperationsPermissionsService PermissionsDataService { get; }
        IPopupUIService PopupUIService { get; }
        object XFactory { get; }
        IDataAndUIMetadataManipulationService MetadataService { get; set; }
        IServiceFactory ServiceFactory { get; }
        IMetadataDTOFactory MetadataDTOFactory { get; }
        /// <summary>
        /// Takes the operation name apart from args, although ExecuteOperationArgs also carries an
        /// OperationName.
        /// </summary>
        OperationResult ExecuteOperation(string operationName, ExecuteOperationArgs args);
        /// <summary>
        /// Typed as IComplexTypeWrapper, so the data operations that type declares can be reached
        /// from any element through Root.
        /// </summary>
        IComplexTypeWrapper Root { get; }
        IMetadataDTOWrapper Parent { get; }
        string ElementName { get; }
        int? Position { get; }
        string XPath { get; }
        PrilaDex.Common.Metadata.API.DTO.XPath DataXPath { get; }
        string Xml { get; set; }
        Action InsertBreakpoint { get; }
        /// <summary>
        /// Reads extended attributes by default, which DictionaryElement holds in
        /// ExtendedAttributes.
        /// </summary>
        IEnumerable<DictionaryElement> GetDictionaryElements(string dictionaryName, bool isTradeDictionary = false, bool readExtendedAttributes = true);
        /// <summary>
        /// Takes the same values that MetadataService, Parent, ElementName and Position expose.
        /// position is optional and defaults to null, matching the nullable Position.
        /// </summary>
        void Create(IDataAndUIMetadataManipulationService metadataService, IMetadataDTOWrapper parent, string elementName, int? position = null);
        Dictionary<string, object> Changes { get; }
        bool IsChanged { get; }
        void SetModified();
        bool IsField(string path, bool withoutIndexes = false);
        void RollbackDataChanges();
        object GetAttribute(string attribute);
        void SetAttribute(string attribute, object value);
        object BackgroundColor { get; set; }
        string DescriptionValue { get; set; }
        string ErrorMessage { get; set; }
        bool IsReadOnly { get; set; }
        bool IsVisible { get; set; }
        string VisibleName { get; set; }
        IMetadataDTOWrapper GetUIParent();
        IMetadataDTOWrapper GetUIParentByType(UIMetadataNodes type);
        IMetadataDTOWrapper GetUIParentByName(string name);
        /// <summary>
        /// Each message method takes an optional xPath that defaults to null. AddMessage takes the
        /// MessageSeverity explicitly, while the other methods carry the severity in their names.
        /// </summary>
        void AddInfo(string message, string xPath = null);
        void AddWarning(string message, string xPath = null);
        void AddWarnings(IEnumerable<string> messages, string xPath = null);
        void AddError(string message, string xPath = null);
        void AddErrors(IEnumerable<string> messages, string xPath = null);
        void AddMessage(string message, MessageSeverity messageSeverity, string xPath = null);
        bool Validate();
        IList<IMetadataDTOWrapper> GetFields(IList<string> fieldsNames);
        /// <summary>
        /// Custom fields are looked up by name or by symbol. The dictionary variants return
        /// IDictionaryTypeWrapper, which adds dictionary data and a display value.
        /// </summary>
        ISimpleTypeWrapper<T> GetCustomField<T>(string name);
        ISimpleTypeWrapper<T> GetCustomFieldBySymbol<T>(string symbol);
        object GetCustomFieldValueBySymbol(string symbol, bool getDisplayValueForDictionary = false);
        IDictionaryTypeWrapper<T> GetDictionaryCustomField<T>(string name);
        IDictionaryTypeWrapper<T> GetDictionaryCustomFieldBySymbol<T>(string symbol);
        IList<CustomFieldDefinition> GetCustomFieldsDefinitions(Type type = null);
        IList<IMetadataDTOWrapper> GetCustomFields(Type type = null);
        /// <summary>
        /// fieldNames is optional here but required in AreEqualWithoutFields.
        /// </summary>
        bool AreEqual(IMetadataDTOWrapper other, string[] fieldNames = null);
        bool AreEqualWithoutFields(IMetadataDTOWrapper other, string[] fieldNames);
        string GetXmlElementAttribute(string attribute);
        void SetXmlElementAttribute(string attribute, string value);
        /// <summary>
        /// A string property, whereas GetModificationStatus returns a nullable
        /// XmlElementChangeType.
        /// </summary>
        string ModificationStatus { get; set; }
        DataTransferMode GetDataTransferMode();
        XmlElementChangeType? GetModificationStatus();
        /// <summary>
        /// Nullable, so it has an unset state besides true and false.
        /// </summary>
        bool? RegisterChanges { get; set; }
    }
}
