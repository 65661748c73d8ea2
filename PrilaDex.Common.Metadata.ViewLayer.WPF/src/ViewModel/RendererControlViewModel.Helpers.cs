using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// Members of the form's view model that its pieces use and none declares, written from their
    /// callers.
    /// </summary>
    public partial class RendererControlViewModel
    {
        /// <summary>
        /// Times a reload of the form for the diagnostic mode (the time is shown when the form is
        /// ready).
        /// </summary>
        private readonly Stopwatch _stopwatch = new Stopwatch();

        /// <summary>
        /// The diagnostic mode (reload times shown to the user); nothing in the repository turns
        /// it on.
        /// </summary>
        private readonly bool diagnosticModeEnabled = false;

        /// <summary>
        /// An error met while the items took the reloaded data; nothing in the repository sets one.
        /// </summary>
        private readonly Exception error = null;

        /// <summary>
        /// The path of the form the data is loaded in (its data XPath).
        /// </summary>
        protected string LoadedFormPath => loadedDataXPath;

        /// <summary>
        /// The data XPath of the loaded data.
        /// </summary>
        protected XPath DataXPath => new XPath(loadedDataXPath, XPathType.Data);

        /// <summary>
        /// What the form opens other forms through (its own view model).
        /// </summary>
        protected RendererControlViewModel DataContext => this;

        /// <summary>
        /// Opens the form to add a new record of the data (as a popup of the popup UI service),
        /// with the parameters gathered for it and the XPath of the parent data.
        /// </summary>
        protected Task ShowAddCardForm(string formPath, string parentXPath, Dictionary<string, object> inputParams)
        {
            var parameters = new Dictionary<string, object>(inputParams ?? new Dictionary<string, object>());
            parameters["ParentXPath"] = parentXPath;
            var args = new OpenEditFormArgs(formPath.Name(), FormState.newer, 0);
            args.UpdateParams(parameters);

            return System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
            {
                serviceFactory.Resolve<IPopupUIService>().Show(formPath, args, null);
            }).Task;
        }

        /// <summary>
        /// A value of the form's state (the values the operations store) of type T; default when
        /// the form does not hold it.
        /// </summary>
        protected T GetParam<T>(string name)
        {
            return _formStateDictionaryManager.TryGetValue(name, out var value) && value is T typed ? typed : default(T);
        }

        /// <summary>
        /// The form's own text for a label (stored in its state under the label's name); null when
        /// it has none, so the standard text is shown.
        /// </summary>
        protected string GetCustomLabel(string labelName)
        {
            return _formStateDictionaryManager.TryGetValue(labelName, out var value) ? value as string : null;
        }

        /// <summary>
        /// Shows the user an information message.
        /// </summary>
        protected void AppInformationMessageBox(string message)
        {
            OnUserMessage(new MessageEventArgs(message, MessageType.Information));
        }

        /// <summary>
        /// Runs an action the form is asked for, by its task name.
        /// </summary>
        protected void InvokeAction(ActionTaskInfo action)
        {
            if (action == null)
                return;

            switch (action.ActionName)
            {
                case nameof(SetFocusToElementTask):
                    SetFocusToElementTask(action.Parameter as string);
                    break;
                default:
                    throw new ArgumentException("Nieznana akcja formy: " + action.ActionName, nameof(action));
            }
        }

        /// <summary>
        /// Puts the focus on the item of the UI XPath.
        /// </summary>
        protected void SetFocusToElementTask(string uiXPath)
        {
            if (!string.IsNullOrEmpty(uiXPath))
                FocusItem(new XPath(uiXPath, XPathType.UI));
        }

        /// <summary>
        /// Tells the form's items that the data starts or ends loading (as a reload).
        /// </summary>
        protected void PublishDataLoading(bool start)
        {
            PublishReloadingData(start);
        }

        /// <summary>
        /// Tells the form's items that the reloaded data is in place.
        /// </summary>
        protected void PublishDataLoadedEvent(bool isNewData)
        {
            PublishReloadingData(false);
        }

        /// <summary>
        /// The part of a reload that runs on the UI thread: the form takes the edit mode, its items
        /// load their own data and are prepared for it, and the header follows the data.
        /// </summary>
        protected void LoadData_Visual(bool editMode)
        {
            IsEditMode = editMode;
            LoadDataInUIItems();
            PrepareUIItemsAfterDataLoad();
            UpdateHeaderAndHelpTopic();
        }

        /// <summary>
        /// Releases what a failed load holds: the items built for it.
        /// </summary>
        protected void OnLoadReleaseViewModelResources()
        {
            ClearUIItems();
        }

        /// <summary>
        /// The items source of a drop-down list: the elements of the related data, read with the
        /// relation's filters (for a popup content, put into the form data at the content's XPath).
        /// </summary>
        protected object OnNewItemSourceReadOnlyFunc(object sender, bool flag)
        {
            var item = sender as UIItem;
            if (item?.Metadata == null)
                return null;

            return CastNewItemSourceArgsTo<object>(new NewItemSourceExtEventArgs(item.Metadata));
        }

        /// <summary>
        /// Reads the elements of the related data of the request and gives them as T (default when
        /// the read gives no data).
        /// </summary>
        protected T CastNewItemSourceArgsTo<T>(NewItemSourceExtEventArgs args)
        {
            var result = ReadNewItemSource(args);
            return result?.ResultData is T typed ? typed : default(T);
        }

        /// <summary>
        /// Handles a request of a form item: reads the elements of the related data and puts them
        /// into the form data at the XPath of the target item (the content of a popup).
        /// </summary>
        protected void StandardEventHandle(NewItemSourceExtEventArgs args, object sender, UIItem target)
        {
            var result = ReadNewItemSource(args);
            if (result?.ResultData != null && target != null)
                SetValueByXPath(target.XPath, result.ResultData, true);
        }

        private OperationResult ReadNewItemSource(NewItemSourceExtEventArgs args)
        {
            if (args.DataXPath == null)
                args.SetPaths();
            if (args.DataXPath == null)
                return null;

            // The list is read by the relation's filters alone (not with the form's own record
            // parameters, whose Id would name one record of the list).
            var operationArgs = new ExecuteOperationArgs(args.DataXPath, OperationName.Read, null,
                new Dictionary<string, object> { { "Filters", args.Metadata?.DataRelation?.Filters } });
            return ExecuteOperation(operationArgs, false);
        }
    }

    /// <summary>
    /// Names of the form's parameters.
    /// </summary>
    public static class ParamName
    {
        /// <summary>
        /// The rules of a new record changed the values of its fields (the user is told).
        /// </summary>
        public const string CalculateFieldsLost = nameof(CalculateFieldsLost);

        /// <summary>
        /// The operation runs without validation (and its result is not handled).
        /// </summary>
        public const string DontValidate = nameof(DontValidate);
    }

    /// <summary>
    /// The names under which a form may give its own texts of the labels (see GetCustomLabel).
    /// </summary>
    public static class CtxLabels
    {
        public const string FieldsHasBeenUpdatedByRules = nameof(FieldsHasBeenUpdatedByRules);
    }

    /// <summary>
    /// The standard texts of the form's messages.
    /// </summary>
    public static class Labels
    {
        public const string FieldsHasBeenUpdatedByRules = "Wartości pól danych {0} zostały zaktualizowane zgodnie z regułami.";
    }
}
