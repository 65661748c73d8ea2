/*
 * Offers two built-in operations that show XML text in a popup: the data metadata of the current
 * data, or the UI metadata that the caller passes in. CanExecuteOperation and GetOperation both
 * rely on the list that GetOperations builds for an XPath. ExecuteOperation picks the XML by
 * operation name and wraps it in a small XmlPreview document. It then shows that document with the
 * fixed preview metadata below. The popup service is resolved lazily, so only running an operation
 * needs it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    /// <summary>
    /// The XML preview operations of the forms (registered when the UseDataMetadataXMLPreview setting is on):
    /// ShowXMLDataMetadataForm shows the data metadata of the form's data, ShowXMLUIMetadataForm the UI metadata
    /// the form was built from (the view passes it as "UIMetadataXML"), each in a popup with the XML text.
    /// They are offered for the data of every form and for the popups ("PopupBase").
    /// </summary>
    public class ShowXMLDataMetadataUIDataOperationsService : IDataOperationsService
    {
        public const string ShowXMLDataMetadataForm = nameof(ShowXMLDataMetadataForm);
        public const string ShowXMLUIMetadataForm = nameof(ShowXMLUIMetadataForm);

        /// <summary>
        /// Describes a complex data XmlPreview with one string field Xml; the document built in
        /// ExecuteOperation must use these element names, and PreviewUIMetadata binds to them
        /// through its DataXPath values.
        /// </summary>
        private const string PreviewDataMetadata = @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<ComplexDataMetadata DataType=""XmlPreview"">
	<Name>XmlPreview</Name>
	<InnerElements>
		<SimpleDataMetadata DataType=""System.String"">
			<Name>Xml</Name>
		</SimpleDataMetadata>
	</InnerElements>
</ComplexDataMetadata>";

        private const string PreviewUIMetadata = @"<?xml version=""1.0"" encoding=""utf-8"" ?>
<MainGroup DataXPath=""XmlPreview"" IsHeaderVisible=""false"" IsLabelVisible=""false"" ScrollContent=""true"">
	<TopToolbar></TopToolbar>
	<BottomToolbar></BottomToolbar>
	<LabelWithObject DataXPath=""Xml"" IsLabel=""true"" IsLabelVisible=""false"" />
</MainGroup>";

        /// <summary>
        /// Value is read only in ExecuteOperation, so listing or checking operations never creates
        /// the popup service.
        /// </summary>
        private readonly Lazy<IPopupUIService> popupUIService;
        private readonly IDataMetadataService dataMetadataService;

        public ShowXMLDataMetadataUIDataOperationsService(Lazy<IPopupUIService> popupUIService, IDataMetadataService dataMetadataService)
        {
            this.popupUIService = popupUIService;
            this.dataMetadataService = dataMetadataService;
        }

        /// <summary>
        /// The XPaths this service is offered for: the popup data and a pattern joined with the
        /// root.
        /// </summary>
        public static IList<string> DataXPaths => new[] { "PopupBase", XPathExtensions.JoinWithRoot("*") };

        public OperationResult CanExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            // True only when GetOperation finds the name among the two operations built for this
            // XPath.
            return new OperationResult(operationArgs, GetOperation(operationArgs.DataXPath, operationArgs.OperationName) != null);
        }

        public OperationResult ExecuteOperation(ExecuteOperationArgs operationArgs)
        {
            string xml;
            string title;

            switch (operationArgs.OperationName)
            {
                case ShowXMLDataMetadataForm:
                    // The data name is derived from the XPath by DataNameHelper before the
                    // metadata is looked up.
                    xml = dataMetadataService.GetDataMetadataXml(DataNameHelper.GetValidDataName(operationArgs.DataXPath));
                    title = "DataMetadata: " + operationArgs.DataXPath;
                    break;
                case ShowXMLUIMetadataForm:
                    // When the caller gives no UIMetadataXML parameter, xml stays null and the
                    // popup shows empty text.
                    xml = operationArgs.GetParam<object>("UIMetadataXML", null)?.ToString();
                    title = "UIMetadata: " + operationArgs.DataXPath;
                    break;
                default:
                    // Any other name returns an error result and shows no popup.
                    return new OperationResult(operationArgs, $"Operacja '{operationArgs.OperationName}' dla danych '{operationArgs.DataXPath}' nie jest zaimplementowana", MessageSeverity.Error);
            }

            // Given as a string, the XML becomes escaped text content of Xml, so it is displayed
            // literally and not parsed into elements.
            var initialData = new XDocument(new XElement("XmlPreview", new XElement("Xml", xml ?? string.Empty)));

            popupUIService.Value.Show(
                new PopupServiceArgs
                {
                    DataMetadata = PreviewDataMetadata,
                    UiMetadata = PreviewUIMetadata,
                    InitialData = initialData.ToString(),
                    PossibleButtons = PossibleResults.OK,
                    DisableUIMetadataCache = true
                },
                new PopupServicePresentationArgs { Title = title, Width = 800, Height = 600 });

            return new OperationResult(operationArgs);
        }

        public IList<DataOperation> GetOperations(string dataXPath)
        {
            // A new array is built on every call, and both entries use the same "BuildIn"
            // argument.
            return new DataOperation[]
            {
                new UIDataOperation(dataXPath, ShowXMLDataMetadataForm, "BuildIn") { DisplayName = "Pokaż XML DataMetadata" },
                new UIDataOperation(dataXPath, ShowXMLUIMetadataForm, "BuildIn") { DisplayName = "Pokaż XML UIMetadata" },
            };
        }

        public DataOperation GetOperation(string dataXPath, string operationName)
        {
            return GetOperations(dataXPath).GetOperationByName(operationName);
        }
    }
}
