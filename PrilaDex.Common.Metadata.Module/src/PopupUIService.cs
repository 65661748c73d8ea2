/*
 * Opens metadata-driven forms and message boxes as shell windows or modal dialogs, each hosted in
 * a RendererControl resolved from the service factory. The XPath overloads and the ShowMessage
 * family build a PopupServiceArgs (data metadata, UI metadata, initial XML) and pass it to
 * Show(PopupServiceArgs, ...), which reads any stored window size, loads the control, opens it and
 * collects the result. The OpenEditFormArgs overload opens its own control and does not wait for a
 * result. While the main window is not visible, no window is opened and callers get a default
 * result instead.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Linq;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Navigation.Interfaces;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.View;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Styles.Generic.Behaviors;
using System.Windows;


namespace PrilaDex.Common.Metadata.Module
{
	public class PopupUIService : IPopupUIService
	{
		/// <summary>
		/// Each dependency is Lazy, so it is only created on its first .Value; the constructor
		/// merely stores the wrappers.
		/// </summary>
		private readonly Lazy<IServiceFactory> _serviceFactory;
		private readonly Lazy<IShellNavigator2> _shellNavigator;
		private readonly Lazy<IDataMetadataRepository> _dataMetadataRepository;
		private readonly Lazy<IUIMetadataRepository> _uiMetadataRepository;
		private readonly Lazy<IDataToValuesService> _dataToValuesService;
		private readonly Lazy<IMainDataOperationsService> _mainDataOperationsService;
		private readonly Lazy<App.Interfaces.IApplicationInfo> _applicationInfo;
		private readonly Lazy<IXmlCreationService> _xmlCreationService;
		private readonly Lazy<IRuntimeContext> _runtimeContext;

		/// <summary>
		/// True when the main window is hidden; the Show methods then skip all UI and return a
		/// default answer instead of opening a window.
		/// </summary>
		private bool IsSilentMode => !_runtimeContext.Value.IsMainWindowVisible;
		

		public PopupUIService(Lazy<IServiceFactory> serviceFactory,
							  Lazy<IShellNavigator2> shellNavigator,
							  Lazy<IDataMetadataRepository> dataMetadataRepository,
							  Lazy<IUIMetadataRepository> uiMetadataRepository,
							  Lazy<IDataToValuesService> dataToValuesService,
							  Lazy<IMainDataOperationsService> mainDataOperationsService,
							  Lazy<App.Interfaces.IApplicationInfo> applicationInfo,
							  Lazy<IXmlCreationService> xmlCreationService,
							  Lazy<IRuntimeContext> runtimeContext)
		{
			_serviceFactory = serviceFactory;
			_shellNavigator = shellNavigator;
			_dataMetadataRepository = dataMetadataRepository;
			_uiMetadataRepository = uiMetadataRepository;
			_dataToValuesService = dataToValuesService;
			_mainDataOperationsService = mainDataOperationsService;
			_applicationInfo = applicationInfo;
			_xmlCreationService = xmlCreationService;
			_runtimeContext = runtimeContext;
		}

		/// <summary>
		/// Builds the answer used in silent mode: ShowDialogResult is false, OperationResult is the
		/// default PopupButtonsHelper picks from the possible buttons and UI metadata, and
		/// ResultData is the caller's InitialData or, when that is null or empty, initial XML
		/// generated from DataMetadata.
		/// </summary>
		private PopupServiceResult GetDefaultPopupServiceResult(PopupServiceArgs formArgs)
		{
			PopupServiceResult popupServiceResult = new PopupServiceResult { 
				ShowDialogResult = false,
				OperationResult = Metadata.ViewLayer.WPF.Renderer.Helpers.PopupButtonsHelper.GetDefaultResult(formArgs.PossibleButtons, formArgs.UiMetadata)
			};

			if (!string.IsNullOrEmpty(formArgs.InitialData))
			{
				popupServiceResult.ResultData = formArgs.InitialData;
			} else
			{
				popupServiceResult.ResultData = _xmlCreationService.Value.GetInitialDataFromXml(formArgs.DataMetadata)?.ToString();
			}

			return popupServiceResult;
		}

		/// <summary>
		/// Shared defaults for a RendererControl window: placed at (0,0), no progress delay, and a
		/// new window allowed even if one exists; callers may override fields afterwards.
		/// </summary>
		private OpenViewParams GetOpenViewParams(string title, string name, Size size, bool openUsingLastFrameParams, bool showProgressControl)
		{
			return new OpenViewParams()
			{
				OpenNewIfExists = true,
				ViewType = typeof(RendererControl).ToString(),
				Title = title,
				Name = name,
				OpenUsingLastFrameParams = openUsingLastFrameParams,
				Size = size,
				Position = new Point(0, 0),
				ProgressDelay = 0,
				ShowProgressControl = showProgressControl
			};
		}

		/// <summary>
		/// Opens an edit form without collecting a result and returns false on every path,
		/// including silent mode.
		/// </summary>
		public bool? Show(string dataXPath, OpenEditFormArgs formArgs, PopupServicePresentationArgs presentationArgs)
		{
			if(IsSilentMode) 
				return false;

			if (string.IsNullOrEmpty(dataXPath))
				throw new ArgumentException("dataName");

			if (formArgs == null)
				throw new ArgumentNullException(nameof(formArgs));

			if (presentationArgs == null)
				throw new ArgumentNullException(nameof(presentationArgs));

			// The XPath reaches the control through the args under the "DataName" key before
			// LoadData reads them.
			formArgs["DataName"] = dataXPath;

			var rendererControl = _serviceFactory.Value.Resolve<RendererControl>();
			rendererControl.LoadData(formArgs);

			// The cast truncates, so any width below 1, e.g. 0.7, counts as unset and becomes 640;
			// height likewise becomes 480.
			if ((int)presentationArgs.Width == 0)
				presentationArgs.Width = 640;

			if ((int)presentationArgs.Height == 0)
				presentationArgs.Height = 480;

			Size size = new Size(presentationArgs.Width, presentationArgs.Height);

			// Starts from the shared defaults with last-frame parameters and the progress control
			// on, then overrides layout, single-instance, topmost and content id from the caller.
			OpenViewParams openViewParams = GetOpenViewParams(presentationArgs.Title, presentationArgs.Name, size, true, true);
			openViewParams.WindowLayoutType = presentationArgs.LayoutType;
			openViewParams.OpenNewIfExists = !presentationArgs.IsSingleInstanceWindow;
			openViewParams.Topmost = presentationArgs.Topmost;
			openViewParams.ContentId = formArgs.ItemId;

			// The parameters are attached to the control as well as passed to the navigator.
			ViewHelper.SetOpenViewParameters(rendererControl, openViewParams);
			rendererControl.ControlParams = new App.Interfaces.ControlParams(presentationArgs.Title, size);

			// Modal dialogs and plain windows differ only in which navigator call opens the
			// control.
			if (presentationArgs.WindowType == WindowType.ModalDialog)
			{
				_shellNavigator.Value.ShowDialog(rendererControl, openViewParams);
			}
			else
			{
				_shellNavigator.Value.ShowWindow(rendererControl, openViewParams);
			}

			return false;
		}

		/// <summary>
		/// Validates the args, reads any stored window size in parallel with loading the control,
		/// opens the control, and saves the size for next time when the UI metadata asks for user
		/// settings.
		/// </summary>
		public PopupServiceResult Show(PopupServiceArgs formArgs, PopupServicePresentationArgs presentationArgs)
		{
			if (IsSilentMode)
				return GetDefaultPopupServiceResult(formArgs);

			if (formArgs == null)
				throw new ArgumentNullException(nameof(formArgs));

			if (presentationArgs == null)
				throw new ArgumentNullException(nameof(presentationArgs));

			if (string.IsNullOrEmpty(formArgs?.DataMetadata))
				throw new ArgumentException(nameof(formArgs.DataMetadata));

			bool useUserSettings = false;
			string settingsKeyName = string.Empty;
			PrilaDex.Navigation.Interfaces.FrameParams frameParams = null;

			// The session id is captured on the calling thread and re-entered inside the task, so
			// the settings read runs under the same session on the worker thread.
			string sessionId = CommonSessionHelper.GetCurrentSessionId();
			Task settingsTask = Task.Factory.StartNew(() =>
			{
				using (CommonSessionHelper.UseSession(sessionId))
				{
					// Only UI metadata with UseUserSettings set triggers a settings read; the key
					// is SettingsKeyName or, when that is null, the metadata Name, stored under
					// the module code and a fixed setting name.
					if (!string.IsNullOrEmpty(formArgs.UiMetadata))
					{
						XDocument uiMetadata = XDocument.Parse(formArgs.UiMetadata);
						UIMetadata uiMetadataData = uiMetadata.GetObject<UIMetadata>(uiMetadata.Root.GetXPath(), out string xpath, out int lineNumber);
						useUserSettings = uiMetadataData?.UseUserSettings ?? false;
						if (useUserSettings)
						{
							settingsKeyName = uiMetadataData?.SettingsKeyName ?? uiMetadataData?.Name;
							frameParams = _mainDataOperationsService.Value.ReadUserSettings<Navigation.Interfaces.FrameParams>(_applicationInfo.Value.ModuleCode, settingsKeyName, "Rozmiar okna");
						}
					}
				}
			});

			// Starts as OK; the LoadData callback overwrites both the operation result and the
			// result data when the control reports them.
			PopupServiceResult result = new PopupServiceResult { OperationResult = MessageResult.OK };

			// The control is built with a RendererPopupViewModel passed as its "viewModel"
			// constructor parameter.
			var uiMedatadaControl = _serviceFactory.Value.Resolve<RendererControl>(new ParameterOverride("viewModel", _serviceFactory.Value.Resolve<RendererPopupViewModel>()));
			uiMedatadaControl.LoadData(formArgs, (operationResult, resultData) =>
			{
				result.OperationResult = operationResult;
				result.ResultData = resultData;
			});

			// Must come before frameParams, useUserSettings and settingsKeyName are read, since
			// the task writes them; an exception in the task, such as unparsable UI metadata, is
			// rethrown here wrapped in an AggregateException.
			settingsTask.Wait();

			// Nonzero caller sizes become the control's minimums, while the window size below may
			// come from stored settings instead.
			if ((int)presentationArgs.Width != 0)
				uiMedatadaControl.MinWidth = presentationArgs.Width;

			if ((int)presentationArgs.Height != 0)
				uiMedatadaControl.MinHeight = presentationArgs.Height;

			double w;
			double h;

			// A stored size wins over the caller's; without one, zero widths and heights fall back
			// as in the other overload, e.g. 0 x 300 gives 640 x 300.
			if (frameParams != null)
			{
				w = frameParams.Size.Width;
				h = frameParams.Size.Height;
			}
			else
			{
				w = (int)presentationArgs.Width == 0 ? 640 : presentationArgs.Width;
				h = (int)presentationArgs.Height == 0 ? 480 : presentationArgs.Height;
			}

			// Background falls back to a white brush when the control has none.
			OpenViewParams openViewParams = new OpenViewParams()
			{
				Title = presentationArgs.Title,
				Name = presentationArgs.Name,
				WindowLayoutType = presentationArgs.LayoutType,
				Size = new Size(w, h),
				Background = uiMedatadaControl.Background == null ? new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)) : uiMedatadaControl.Background,
				OpenNewIfExists = !presentationArgs.IsSingleInstanceWindow,
				Topmost = presentationArgs.Topmost,
			};

			if (presentationArgs.WindowType == WindowType.ModalDialog)
			{
				result.ShowDialogResult = _shellNavigator.Value.ShowDialog(uiMedatadaControl, openViewParams);
			}
			else
			{
				result.ShowDialogResult = _shellNavigator.Value.ShowWindow(uiMedatadaControl, openViewParams);
			}

			// Only modal dialogs with user settings save the size, written from openViewParams
			// after the navigator call, at position (0,0) and under the same key it was read from.
			if (useUserSettings && presentationArgs.WindowType == WindowType.ModalDialog)
			{
				frameParams = new PrilaDex.Navigation.Interfaces.FrameParams(0.0, 0.0, openViewParams.Size.Value.Width, openViewParams.Size.Value.Height);
				_mainDataOperationsService.Value.UpdateUserSettings(_applicationInfo.Value.ModuleCode, settingsKeyName, "Rozmiar okna", frameParams);
			}

			return result;
		}

		/// <summary>
		/// Fills only the metadata the caller left empty, looked up by the XPath in the data and UI
		/// repositories, and writes it into the given serviceArgs, which is created when null.
		/// </summary>
		public PopupServiceResult Show(string dataXPath, PopupServicePresentationArgs presentationArgs, PopupServiceArgs serviceArgs = null)
		{
			if (string.IsNullOrEmpty(dataXPath))
				throw new ArgumentNullException(nameof(dataXPath));

			if (serviceArgs == null)
				serviceArgs = new PopupServiceArgs();

			if (string.IsNullOrEmpty(serviceArgs.DataMetadata))
				serviceArgs.DataMetadata = _dataMetadataRepository.Value.GetDataMetadata(dataXPath);

			if (string.IsNullOrEmpty(serviceArgs.UiMetadata))
				serviceArgs.UiMetadata = _uiMetadataRepository.Value.GetUIMetadata(dataXPath);

			return Show(serviceArgs, presentationArgs);
		}

		/// <summary>
		/// Unlike the previous overload, both metadata strings are always fetched from the
		/// repositories; initialData, when empty, is generated from the XPath.
		/// </summary>
		public PopupServiceResult Show(string dataXPath,
									   PossibleResults possibleResults,
									   PopupServicePresentationArgs presentationArgs,
									   string initialData = null,
									   IDataOperationsService dataOperationsService = null,
									   IUIMetadataService uiMetadataService = null)
		{
			if (string.IsNullOrEmpty(initialData))
				initialData = _xmlCreationService.Value.GetInitialData(dataXPath)?.ToString();

			PopupServiceArgs args = new PopupServiceArgs()
			{
				DataMetadata = _dataMetadataRepository.Value.GetDataMetadata(dataXPath),
				UiMetadata = _uiMetadataRepository.Value.GetUIMetadata(dataXPath),
				InitialData = initialData,
				DataOperationsService = dataOperationsService,
				UIMetadataService = uiMetadataService,
				PossibleButtons = possibleResults
			};

			PopupServiceResult result = Show(args, presentationArgs);

			return result;
		}

		/// <summary>
		/// visibleApplyToAll only chooses a fixed checkbox caption; an empty caption hides the
		/// checkbox, and here the checkbox always starts unchecked.
		/// </summary>
		public MessageResult ShowMessage(string message, PossibleResults possibleResults = PossibleResults.OK, MessageType messageType = MessageType.Message, PopupServicePresentationArgs presentationArgs = null, bool visibleApplyToAll = false)
		{
			if (visibleApplyToAll)
				return ShowMessage(message, possibleResults, messageType, presentationArgs, "zastosuj dla wszystkich", false);
			else
				return ShowMessage(message, possibleResults, messageType, presentationArgs, "", false);
		}

		public MessageResult ShowMessage(string message, string checkboxText, bool isCheckboxChecked, PossibleResults possibleResults = PossibleResults.OK, MessageType messageType = MessageType.Message, PopupServicePresentationArgs presentationArgs = null)
		{
			return ShowMessage(message, possibleResults, messageType, presentationArgs, checkboxText, isCheckboxChecked);
		}

		/// <summary>
		/// Builds a three-field MessageBox form (message type, message text, checkbox) from inline
		/// data and UI metadata, fills initial values and shows it through Show(PopupServiceArgs,
		/// ...).
		/// </summary>
		private MessageResult ShowMessage(string message,
										 PossibleResults possibleResults = PossibleResults.OK,
										 MessageType messageType = MessageType.Message,
										 PopupServicePresentationArgs presentationArgs = null,
										 string checkboxText = "",
										 bool isCheckboxChecked = false)
		{
			string dataMetadata = $@"<?xml version=""1.0"" encoding=""utf-8"" ?>
			 <ComplexDataMetadata DataType=""MessageBox"">
				<Name>MessageBox</Name>
				<InnerElements>
					<SimpleDataMetadata DataType=""System.String"">
						<Name>MessageType</Name>
					</SimpleDataMetadata>
					<SimpleDataMetadata DataType=""System.String"">
						<Name>Message</Name>
					</SimpleDataMetadata>
					<SimpleDataMetadata DataType=""System.Boolean"">
						<Name>Checkbox</Name>
						<VisibleName>{checkboxText}</VisibleName>
					</SimpleDataMetadata>
				</InnerElements>
			</ComplexDataMetadata>";

			// The icon sits in column 1, while text and checkbox share column 3; the checkbox is
			// visible only when checkboxText has non-whitespace content.
			string uiMetadata = $@"<?xml version=""1.0"" encoding=""utf-8"" ?>
			 <MainGroup DataXPath=""MessageBox"" IsHeaderVisible=""false"" IsLabelVisible=""false"" ScrollContent=""true"">
				<TopToolbar></TopToolbar>
				<BottomToolbar></BottomToolbar>
				<GroupOptions>
					<Columns>
						<Column Index=""0"" Width=""10"" />
						<Column Index=""1"" Width=""40"" />
						<Column Index=""2"" Width=""10"" />
						<Column Index=""3"" Width=""*"" />
					</Columns>
				</GroupOptions>
				<IconItem DataXPath=""MessageType"" Column=""1"">
					<IconOptions ImageSetName=""MessageTypeIcons"" ImageFieldName=""Value"" />
				</IconItem>
				<LabelWithObject DataXPath=""Message"" Column=""3"" IsLabel=""true"" IsLabelVisible=""false"" />
				<CheckBoxItem DataXPath=""Checkbox"" Column=""3"" Order=""2"" IsLabel=""true"" IsLabelVisible=""false"" IsVisible=""{(string.IsNullOrWhiteSpace(checkboxText) ? "false" : "true")}""/>
			</MainGroup>";

			// Initial XML is generated from the inline data metadata, then the three fields are
			// set by XPath under the MessageBox root.
			XDocument initialData = _xmlCreationService.Value.GetInitialDataFromXml(dataMetadata);
			_dataToValuesService.Value.SetValueByXPath(initialData, new object[] { "MessageBox", "MessageType" }.JoinWithRoot(), messageType.ToString());
			_dataToValuesService.Value.SetValueByXPath(initialData, new object[] { "MessageBox", "Message" }.JoinWithRoot(), message);
			_dataToValuesService.Value.SetValueByXPath(initialData, new object[] { "MessageBox", "Checkbox" }.JoinWithRoot(), isCheckboxChecked);

			// The UI markup changes with checkboxText from call to call, and the args ask for it
			// not to be cached.
			PopupServiceArgs args = new PopupServiceArgs() 
			{
				DataMetadata = dataMetadata,
				UiMetadata = uiMetadata,
				InitialData = initialData.ToString(),
				PossibleButtons = possibleResults,
				DisableUIMetadataCache = true
			};

			if (presentationArgs == null)
				presentationArgs = new PopupServicePresentationArgs();

			// Message boxes default to 410 x 120 rather than the 640 x 480 used by the main
			// overload.
			if ((int)presentationArgs.Width == 0)
				presentationArgs.Width = 410;

			if ((int)presentationArgs.Height == 0)
				presentationArgs.Height = 120;

			PopupServiceResult result = Show(args, presentationArgs);

			// A ticked checkbox is added to the answer as the Checked flag, e.g. OK combined with
			// Checked; in silent mode ResultData is the initial XML, so the flag mirrors
			// isCheckboxChecked.
			if ((bool)_dataToValuesService.Value.GetValueByXPath(result.ResultData,
					 new object[] { "MessageBox", "Checkbox" }.JoinWithRoot(), typeof(bool)))
				result.OperationResult |= MessageResult.Checked;
			
			return result.OperationResult;
		}

		/// <summary>
		/// Questions offer Yes and No with no checkbox; ShowWarning and ShowError below use OK
		/// only.
		/// </summary>
		public MessageResult ShowQuestion(string message, PopupServicePresentationArgs presentationArgs = null)
		{
			return ShowMessage(message, PossibleResults.YesNo, MessageType.Question, presentationArgs, "", false);
		}

		public MessageResult ShowWarning(string message, PopupServicePresentationArgs presentationArgs = null)
		{
			return ShowMessage(message, PossibleResults.OK, MessageType.Warning, presentationArgs, "", false);
		}

		public MessageResult ShowError(string message, PopupServicePresentationArgs presentationArgs = null)
		{
			return ShowMessage(message, PossibleResults.OK, MessageType.Error, presentationArgs, "", false);
		}
	}
}
