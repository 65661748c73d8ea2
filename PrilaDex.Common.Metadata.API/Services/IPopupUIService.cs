/*
 * Form overloads take a data XPath or PopupServiceArgs together with presentation args, and return
 * a nullable bool or a PopupServiceResult. Message overloads return a MessageResult.
 */
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.API.Services
{
    /// <summary>
    /// Shows metadata-driven forms and message boxes in popup windows.
    /// </summary>
    public interface IPopupUIService
    {
        bool? Show(string dataXPath, OpenEditFormArgs formArgs, PopupServicePresentationArgs presentationArgs);
        PopupServiceResult Show(PopupServiceArgs formArgs, PopupServicePresentationArgs presentationArgs);
        PopupServiceResult Show(string dataXPath, PopupServicePresentationArgs presentationArgs, PopupServiceArgs serviceArgs = null);
        /// <summary>
        /// Can also take the form's initial data and its own operations and UI metadata services;
        /// each of these is optional.
        /// </summary>
        PopupServiceResult Show(string dataXPath, PossibleResults possibleResults, PopupServicePresentationArgs presentationArgs, string initialData = null, IDataOperationsService dataOperationsService = null, IUIMetadataService uiMetadataService = null);
        /// <summary>
        /// visibleApplyToAll is false by default.
        /// </summary>
        MessageResult ShowMessage(string message, PossibleResults possibleResults = PossibleResults.OK, MessageType messageType = MessageType.Message, PopupServicePresentationArgs presentationArgs = null, bool visibleApplyToAll = false);
        /// <summary>
        /// Adds a checkbox with its text and starting state to the message box.
        /// </summary>
        MessageResult ShowMessage(string message, string checkboxText, bool isCheckboxChecked, PossibleResults possibleResults = PossibleResults.OK, MessageType messageType = MessageType.Message, PopupServicePresentationArgs presentationArgs = null);
        /// <summary>
        /// Shortcuts for a question, warning or error, each with optional presentation args.
        /// </summary>
        MessageResult ShowQuestion(string message, PopupServicePresentationArgs presentationArgs = null);
        MessageResult ShowWarning(string message, PopupServicePresentationArgs presentationArgs = null);
        MessageResult ShowError(string message, PopupServicePresentationArgs presentationArgs = null);
    }
}
