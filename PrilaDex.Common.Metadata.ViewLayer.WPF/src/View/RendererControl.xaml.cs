using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using Microsoft.Win32;
using Prism;
using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Controls.Commands;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.Enums;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Events;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Providers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Styles.Generic.Behaviors;
using PrilaDex.Common.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.View
{
    /// <summary>
    /// Interaction logic for RendererControl.xaml
    /// </summary>
    public partial class RendererControl : UserControl, IFocusableContent, IFrameManager, IRevertible, IClosingAware, IAskBeforeClose, IClosingFrame, IHasControlParams, IControlNameProvider, ICustomZoomAreas, IDisposable
    {
        /// <summary>
        /// The view model itself is exposed as the link server, so link callers talk to it directly
        /// rather than to the control.
        /// </summary>
        public ILinkServer LinkServer => this.ViewModel;
        /// <summary>
        /// Cleared by SetDirty, which runs on system display, palette or preference changes.
        /// Nothing in this class sets it back to true, so once it is false
        /// CanUseInstanceInCacheMode stays false and Revert refuses to pool this instance.
        /// </summary>
        private bool canUseInstanceInCacheMode = true;
        /// <summary>
        /// Turned off by UpdateLastFocusedValue while it moves focus programmatically, so OpenPopup
        /// does not open a lookup's drop-down just because focus passed through it. It is restored
        /// in a finally block.
        /// </summary>
        private bool AutoPopupAllowed = true;

        /// <summary>
        /// The two traversal requests are reused by UpdateLastFocusedValue, which tries Forward
        /// first and falls back to Backward when the element cannot move forward.
        /// </summary>
        private readonly TraversalRequest Forward = new TraversalRequest(FocusNavigationDirection.Next);
        private readonly TraversalRequest Backward = new TraversalRequest(FocusNavigationDirection.Previous);
        /// <summary>
        /// Not readonly, because Dispose sets it to null. Most handlers therefore use
        /// null-conditional access or the LoadingData != false pattern, which treats a missing view
        /// model like a view that is still loading.
        /// </summary>
        private RendererControlViewModel ViewModel;
        private readonly IShowMessage showMessage;
        /// <summary>
        /// Captured in the constructor, so it is the dispatcher of the thread that created the
        /// control. View model handlers that touch visual elements or the cursor go through it.
        /// </summary>
        private readonly Dispatcher uiDispatcher;
        private readonly IValidationInfoUIService validationInfoService;
        private readonly IMetadataViewPool metadataViewPool;
        private readonly IFormStateInfo formStateInfo;
        /// <summary>
        /// Tri-state: null from construction or the start of ReloadData until
        /// ViewModel_FinalizeLoadingContent stores the load result, and false after Dispose. Only
        /// true lets CanUseInstanceInCacheMode succeed.
        /// </summary>
        private bool? IsViewModelLoaded = null;

        public RendererControl(RendererControlViewModel viewModel,
            ImageResourceNameProvider imageResourceNameProvider,
            IShowMessage showMessage,
            IValidationInfoUIService validationInfoService,
            IMetadataViewPool metadataViewPool,
            IFormStateInfo formStateInfo)
        {
            // Taken before InitializeComponent, so it is the dispatcher of the constructing thread
            // and not one found later through the visual tree.
            uiDispatcher = Dispatcher.CurrentDispatcher;
            this.ViewModel = viewModel;
            this.showMessage = showMessage;
            this.validationInfoService = validationInfoService;
            this.metadataViewPool = metadataViewPool;
            this.formStateInfo = formStateInfo;
            this.DataContext = viewModel;
            // Assignment goes through the SignalManager property, which stores a clone of the view
            // model's manager and subscribes the ReloadingData and StickyFocusChanged handlers on
            // that clone.
            this.SignalManager = viewModel.SignalManager;
            this.IsViewModelLoaded = null;
            InitializeComponent();
            AttachedProperties.SetImageProvider(this, imageResourceNameProvider);
            // This is a static DevExpress setting, so it affects every in-place editor in the
            // process and not only those inside this control.
            DevExpress.Xpf.Editors.InplaceEditorBase.CloseEditorOnLostKeyboardFocus = true;
            // Runs after InitializeComponent so the IsEditMode dependency property follows the
            // view model one way. Every change then reaches OnEditModeChanged, which restores
            // focus.
            this.BindEditMode();
        }

        /// <summary>
        /// Attaches every view model event, this control's GotFocus, Loaded and right-click events,
        /// the parent's IsActiveChanged when the parent is IActiveAware, and three static
        /// SystemEvents. UnSubscribeEvents mirrors the list one to one. Every load path calls it
        /// first, so a second load does not register the same handlers twice. With a null view
        /// model, for example after Dispose, nothing is attached at all.
        /// </summary>
        private void SubscribeEvents(IListNavigationServer listNavigationServer)
        {
            if (this.ViewModel != null)
            {
                this.ViewModel.ListNavigationServer = listNavigationServer;
                this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
                this.ViewModel.UserMessage += ViewModel_UserMessage;
                this.ViewModel.ErrorOccured += ViewModel_ErrorOccured;
                this.ViewModel.Activate += ActivateFrame;
                this.ViewModel.Bury += BuryFrame;
                this.ViewModel.Minimize += MinimizeFrame;
                this.ViewModel.Close += CloseFrame;
                this.ViewModel.EndEdit += this.UpdateLastFocusedValue;
                this.ViewModel.RefreshFocused += this.RefreshFocused;
                this.ViewModel.FinalizeOperation += this.ViewModel_FinalizeOperation;
                this.ViewModel.FinalizeLoadingContent += this.ViewModel_FinalizeLoadingContent;
                this.ViewModel.IsMouseOverUIItem += this.ViewModel_IsMouseOverUIItem;
                this.ViewModel.BusyIndicatorVisibilityChanged += ViewModel_BusyIndicatorVisibilityChanged;
                this.ViewModel.LoadingDataChanged += this.ViewModel_LoadingDataChanged;
                this.ViewModel.AddMenuOperationsInputBindings += this.ViewModel_AddMenuOperationsInputBindings;
                this.ViewModel.ProcessValidationResults += this.ViewModel_ProcessValidationResults;
                this.GotFocus += RendererControl_GotFocus;
                this.Loaded += RendererControl_Loaded;
                this.MouseRightButtonDown += RendererControl_MouseRightButtonDown;

                // Only the parent present at this moment is hooked. If the control has no parent
                // yet, activation changes are not forwarded to the view model.
                if (this.Parent is IActiveAware activeAwareParent)
                {
                    activeAwareParent.IsActiveChanged += Parent_IsActiveChanged;
                }

                // These are static events, so each handler keeps a reference to this control until
                // UnSubscribeEvents removes it. All three handlers lead to DisplaySettingsChanged,
                // which marks the instance dirty.
                SystemEvents.UserPreferenceChanging += SystemEvents_UserPreferenceChanging;
                SystemEvents.PaletteChanged += SystemEvents_PaletteChanged;
                SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            }
        }

        /// <summary>
        /// Reverses SubscribeEvents. It is guarded by the same ViewModel != null check, so it must
        /// run before the view model reference is cleared, as Dispose does, or the static
        /// SystemEvents handlers stay attached.
        /// </summary>
        private void UnSubscribeEvents()
        {
            if (this.ViewModel != null)
            {
                // Detaches the list navigation server passed to SubscribeEvents, so a pooled,
                // cached or disposed view no longer points at the list it was opened from.
                this.ViewModel.ListNavigationServer = null;
                this.ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                this.ViewModel.UserMessage -= ViewModel_UserMessage;
                this.ViewModel.ErrorOccured -= ViewModel_ErrorOccured;
                this.ViewModel.Activate -= ActivateFrame;
                this.ViewModel.Bury -= BuryFrame;
                this.ViewModel.Minimize -= MinimizeFrame;
                this.ViewModel.Close -= CloseFrame;
                this.ViewModel.EndEdit -= this.UpdateLastFocusedValue;
                this.ViewModel.RefreshFocused -= this.RefreshFocused;
                this.ViewModel.FinalizeOperation -= this.ViewModel_FinalizeOperation;
                this.ViewModel.FinalizeLoadingContent -= this.ViewModel_FinalizeLoadingContent;
                this.ViewModel.IsMouseOverUIItem -= this.ViewModel_IsMouseOverUIItem;
                this.ViewModel.BusyIndicatorVisibilityChanged -= ViewModel_BusyIndicatorVisibilityChanged;
                this.ViewModel.LoadingDataChanged -= this.ViewModel_LoadingDataChanged;
                this.ViewModel.AddMenuOperationsInputBindings -= this.ViewModel_AddMenuOperationsInputBindings;
                this.ViewModel.ProcessValidationResults -= this.ViewModel_ProcessValidationResults;
                this.GotFocus -= RendererControl_GotFocus;
                this.Loaded -= RendererControl_Loaded;
                this.MouseRightButtonDown -= RendererControl_MouseRightButtonDown;

                if (this.Parent is IActiveAware activeAwareParent)
                {
                    activeAwareParent.IsActiveChanged -= Parent_IsActiveChanged;
                }

                SystemEvents.UserPreferenceChanging -= SystemEvents_UserPreferenceChanging;
                SystemEvents.PaletteChanged -= SystemEvents_PaletteChanged;
                SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            }
        }

        /// <summary>
        /// Forwards the parent's new active state to the view model. Any exception from the view
        /// model is swallowed here, so it does not propagate back into the parent's IsActiveChanged
        /// raise.
        /// </summary>
        private void Parent_IsActiveChanged(object sender, EventArgs e)
        {
            if (sender is IActiveAware activeAwareParent)
            {
                try
                {
                    this.ViewModel?.IsActiveChanged(activeAwareParent.IsActive);
                }
                catch (Exception)
                {
                }
            }
        }

        private void ViewModel_BusyIndicatorVisibilityChanged(bool isVisible)
        {
            // Invoke blocks the caller until the overlay is updated. DoEvents then runs a nested
            // dispatcher loop so the change is rendered before control returns. Hidden rather than
            // Collapsed keeps the overlay's layout space, so showing it does not cause a relayout.
            uiDispatcher.Invoke(() =>
            {
                var visibility = isVisible ? Visibility.Visible : Visibility.Hidden;
                BusyIndicatorBackground.Visibility = visibility;
                BusyIndicator.Visibility = visibility;
                DoEvents();
            });
        }
        private void ViewModel_LoadingDataChanged(bool loadingData)
        {
            // Only the background overlay follows LoadingData. The spinner itself is driven solely
            // by BusyIndicatorVisibilityChanged.
            uiDispatcher.Invoke(() =>
            {
                var visibility = loadingData ? Visibility.Visible : Visibility.Hidden;
                BusyIndicatorBackground.Visibility = visibility;
            });
        }

        public static void DoEvents()
        {
            // Queues a Background-priority callback that ends the nested frame, then PushFrame
            // pumps the dispatcher until that callback runs. All queued work above Background
            // priority, including layout and render, is processed first. Other handlers can run
            // re-entrantly inside this call, so callers must tolerate state changes during it.
            var frame = new DispatcherFrame();
            _ = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                                          (DispatcherOperationCallback)delegate (object f)
                                          {
                                              ((DispatcherFrame)f).Continue = false;
                                              return null;
                                          }, frame);
            Dispatcher.PushFrame(frame);
        }

        private void ViewModel_AddMenuOperationsInputBindings()
        {
            // Turns the context menu items' hot keys into input bindings on rendererControlGrid,
            // so they also work while the menu is closed.
            BindingHelper.AddMenuOperationsInputBindings(this.ViewModel.ContextMenuItems, rendererControlGrid, this);
        }

        private void ViewModel_UserMessage(object sender, MessageEventArgs e)
        {
            // Warnings use the warning dialog and every other message type uses the plain one.
            // Both use the same caption and have this control as owner. After the modal dialog
            // closes, RestoreFocus puts focus back on the remembered control.
            if (e.MessageType == MessageType.Warning)
            {
                showMessage.ShowWarning(e.Message, "Komunikat", this);
            }
            else
            {
                showMessage.ShowMessage(e.Message, "Komunikat", this);
            }

            RestoreFocus();
        }

        private void ViewModel_ErrorOccured(object sender, MessageEventArgs e)
        {
            ShowError(e.Message);
        }

        private void ViewModel_ProcessValidationResults(object sender, ValidationInfoEventArgs e)
        {
            // The service returns a nullable bool. GetValueOrDefault turns a null result into
            // false, so anything other than an explicit true sets Cancel and stops the operation
            // waiting on the validation.
            e.Cancel = !validationInfoService.Show(e.Messages, e.Focus, e.ValidationInfoFinished, e.DisplayInformationOnly, e.Title).GetValueOrDefault();
        }

        private void ShowError(string error)
        {
            // The dialog is owned by this control. RestoreFocus afterwards returns focus that the
            // modal dialog took away.
            showMessage.ShowError(error, "Błąd", this);
            RestoreFocus();
        }

        #region IContext<OpenEditFormArgs> Members

        /// <summary>
        /// Set only by LoadData and read as the key for metadataViewPool. ReloadData refuses any
        /// request whose DataName differs from it.
        /// </summary>
        public string DataName { get; private set; }

        public string GetControlName()
        {
            // For a DataName of "Orders" the result is "RendererControl.Orders". Before LoadData
            // has run, only the type name is returned.
            string res = this.GetType().Name;

            if (!string.IsNullOrEmpty(this.DataName))
            {
                res += "." + this.DataName;
            }

            return res;
        }

        public void LoadData(OpenEditFormArgs args)
        {
            // Failures, including a missing args object or DataName, are not rethrown. They are
            // caught below and shown as an error dialog, so the caller cannot tell from this
            // method whether loading started.
            try
            {
                if (args == null)
                {
                    throw new ArgumentNullException(nameof(args));
                }

                // DataName is assigned before it is checked, so after a failed call it holds null
                // or an empty string and GetControlName falls back to the bare type name.
                this.DataName = args.GetParam("DataName") as string;

                if (string.IsNullOrEmpty(this.DataName))
                {
                    throw new ArgumentNullException(nameof(this.DataName));
                }

                UnSubscribeEvents();
                SubscribeEvents(args.GetArg<IListNavigationServer>());
                // The view opens read-only unless the form state is editable. The view model's
                // asynchronous load is not awaited, so this method returns before the content is
                // loaded.
                ViewModel.LoadContentAsync(DataName, args.ItemId, args.NamedParams, args.FormState != FormState.editable);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Clears filters on every MetaDataGridControl below this control, including grids on
        /// hidden tabs. Revert calls it while preparing the instance for the pool, so a reused view
        /// does not carry filters over from the previous item.
        /// </summary>
        private void ResetSettings()
        {
            // czyszczenie dla wszystkich zakładek, koszyków itd.
            var gridControls = VisualTreeHelpers.GetDescendants<MetaDataGridControl>(this, false);
            // Each grid's own ResetFilters does the clearing. A null result from the descendant
            // search is simply skipped.
            if (gridControls != null)
                foreach (var gridControl in gridControls)
                    gridControl.ResetFilters();
        }

        /// <summary>
        /// All five conditions must hold. The view model exists, the last load finished with true,
        /// the view model allows caching, and SetDirty has not run. For example, once a palette
        /// change calls SetDirty, this stays false even though everything else is fine.
        /// </summary>
        public bool CanUseInstanceInCacheMode => this.ViewModel != null && this.IsViewModelLoaded.HasValue && this.IsViewModelLoaded.Value && this.ViewModel.CanUseInstanceInCacheMode && canUseInstanceInCacheMode;

        /// <summary>
        /// Reuses this instance for another item of the same DataName. It returns false without
        /// reloading when caching is not allowed. A missing or different DataName throws inside the
        /// try, is shown as an error and also yields false. Otherwise the result is whatever the
        /// view model's reload reports.
        /// </summary>
        public async Task<bool> ReloadData(OpenEditFormArgs args)
        {
            try
            {
                if (args == null)
                {
                    throw new ArgumentNullException(nameof(args));
                }

                string dataName = args.GetParam("DataName") as string;
                if (string.IsNullOrEmpty(dataName))
                {
                    throw new ArgumentNullException(nameof(DataName));
                }

                if (!dataName.Equals(this.DataName))
                {
                    throw new ArgumentOutOfRangeException(nameof(DataName));
                }

                // Checked before any state is reset, so a refused reload leaves the current
                // content, subscriptions and IsViewModelLoaded untouched.
                if (!this.CanUseInstanceInCacheMode)
                {
                    return false;
                }

                // From here until FinalizeLoadingContent reports, CanUseInstanceInCacheMode is
                // false. A second ReloadData or a Revert in between is therefore refused.
                this.IsViewModelLoaded = null;

                // LoadingData is raised before the session refresh and resubscription. Handlers
                // that check LoadingData, such as GotFocus popups, EditValueChanged validation and
                // key handling, stay inactive during the reload.
                this.ViewModel.LoadingData = true;
                this.ViewModel.RefreshFormSession();

                UnSubscribeEvents();
                SubscribeEvents(args.GetArg<IListNavigationServer>());
                return await this.ViewModel.ReloadContentAsync(args.ItemId, args.NamedParams, args.FormState != FormState.editable);
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The popup variant works only with a RendererPopupViewModel and, unlike the other
        /// LoadData, throws instead of showing an error dialog. No list navigation server is
        /// attached, and closeAction is handed to the view model for reporting the popup's result.
        /// </summary>
        public void LoadData(PopupServiceArgs formArgs, Action<MessageResult, string> closeAction)
        {
            RendererPopupViewModel viewModel = this.ViewModel as RendererPopupViewModel;
            if (viewModel != null)
            {
                UnSubscribeEvents();
                SubscribeEvents(null);
                viewModel.LoadContentAsync(formArgs.DataMetadata, formArgs.UiMetadata, formArgs.InitialData, formArgs.ObjectId, formArgs.DataOperationsService, formArgs.UIMetadataService, formArgs.ValuesDict, formArgs.PossibleButtons, formArgs.DisableUIMetadataCache, formArgs.IsExternalPrimaryMetadataStructureSource, closeAction);
            }
            else
            {
                throw new Exception("Funkcja wymaga użycia ViewModel o type RendererPopupViewModel.");
            }
        }
        #endregion

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change, whatever its name, recomputes the cursor from LoadingData.
            // The update is queued with InvokeAsync, so the code raising the event is not blocked.
            // A null view model gives the arrow cursor.
            _ = uiDispatcher.InvokeAsync(() =>
            {
                this.Cursor = this.ViewModel?.LoadingData == true ? Cursors.Wait : Cursors.Arrow;
            });
        }

        #region IDisposable Members
        private bool disposedValue;
        /// <summary>
        /// The order matters. User settings are saved while the view model is still alive.
        /// IsViewModelLoaded is set to false so the pool cannot reuse the instance. Events are
        /// unsubscribed while ViewModel is non-null, because UnSubscribeEvents is a no-op
        /// otherwise. Focus references and bindings are cleared, and only then is the view model
        /// disposed and dropped. disposedValue makes later calls no-ops.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.ViewModel?.SaveUserSettings();
                    // With IsViewModelLoaded false, CanUseInstanceInCacheMode fails, so Revert
                    // will not put a disposed control back into the pool.
                    this.IsViewModelLoaded = false;
                    UnSubscribeEvents();
                    ClearFocusData();
                    CleanupHelper.ClearInputBindings(this.InputBindings);
                    // Clearing the bindings also removes the one-way IsEditMode binding created by
                    // BindEditMode, which points at the view model disposed below.
                    DependencyObjectHelper.ClearBindings(this);
                    this.ViewModel?.Dispose();
                    this.ViewModel = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Nie zmieniaj tego kodu. Umieść kod czyszczący w metodzie „Dispose(bool disposing)”.
            Dispose(disposing: true);
        }
        #endregion

        public void FocusContent()
        {
            // Used by hosts that want to focus the form. It follows the same rules as
            // RestoreFocus, including the sticky-focus path.
            this.RestoreFocus();
        }

        #region Focus management
        /// <summary>
        /// The target RestoreFocus prefers. SaveFocus stores the grid, or else the focused element,
        /// and never stores a Button, so focus is not restored onto a button that was just clicked.
        /// </summary>
        private FrameworkElement LastFocusedControl { get; set; }
        /// <summary>
        /// The element found by KnownFocusedControl in the last GotFocus. ManageLostFocus clears it
        /// once focus moves to another known element.
        /// </summary>
        private FrameworkElement FocusedControl { get; set; }

        private GridControl focusedGridControl;
        /// <summary>
        /// Setting a different grid moves HasLogicalFocus from the previous MetaDataGridControl to
        /// the new one. Setting the same grid again does nothing, and setting null only clears the
        /// old flag.
        /// </summary>
        private GridControl FocusedGridControl
        {
            get => this.focusedGridControl;
            set
            {
                if (value != this.focusedGridControl)
                {
                    if (this.focusedGridControl is MetaDataGridControl prevMetaDataGridControl)
                    {
                        prevMetaDataGridControl.HasLogicalFocus = false;
                    }

                    this.focusedGridControl = value;

                    if (this.focusedGridControl is MetaDataGridControl currMetaDataGridControl)
                    {
                        currMetaDataGridControl.HasLogicalFocus = true;
                    }
                }
            }
        }

        private void ClearFocusData()
        {
            // FocusedGridControl is cleared through its property setter, so the previous grid also
            // loses its HasLogicalFocus flag.
            this.LastFocusedControl = null;
            this.FocusedControl = null;
            this.FocusedGridControl = null;
        }

        private void OnReloadingData(ReloadingData e)
        {
            // Only the start of a reload clears focus data. The clearing is queued on the UI
            // dispatcher, so remembered controls from the old content are not used to restore
            // focus afterwards.
            if (e.Start)
            {
                _ = this.uiDispatcher.InvokeAsync(() =>
                {
                    ClearFocusData();
                });
            }
        }

        private void SaveFocus()
        {
            // The grid wins over the element inside it. With a cell editor focused in a grid, the
            // grid itself is remembered, and RestoreFocus later focuses its view rather than the
            // transient editor.
            FrameworkElement currentFocus = FocusedGridControl ?? FocusedControl;
            if (LastFocusedControl != currentFocus && !(currentFocus is Button))
            {
                LastFocusedControl = currentFocus;
            }
        }

        private void RestoreFocus()
        {
            // In sticky mode the sticky text edit is always the target, whatever the focus history
            // says.
            if (this.StickyFocusMode)
            {
                this.RestoreStickyFocus();
            }
            else
            {
            // Only the first non-null candidate is tried, in the order remembered, grid, then
            // current. If that control is hidden, disabled or not focusable, focus is left where
            // it is and no fallback is attempted.
            FrameworkElement targetControl = LastFocusedControl ?? FocusedGridControl ?? FocusedControl;
            if (targetControl != null && targetControl.IsVisible && targetControl.IsEnabled && targetControl.Focusable)
            {
                var gridControl = targetControl as MetaDataGridControl;
                if (gridControl != null)
                {
                    // A grid is focused through its view, and HasLogicalFocus is set directly,
                    // because focusing the view does not go through the FocusedGridControl setter.
                    if (gridControl.View != null)
                    {
                        gridControl.View.Focus();
                        gridControl.HasLogicalFocus = true;
                    }
                }
                else
                {
                    // A control inside a grid marks that grid as logically focused before
                    // receiving keyboard focus itself.
                    if (targetControl.FindGridControl() is MetaDataGridControl ancestorGridControl)
                    {
                        ancestorGridControl.HasLogicalFocus = true;
                    }
                    _ = targetControl.Focus();
                }
            }
            }
        }

        /// <summary>
        /// True while the focused grid's active in-place editor is a lookup. In that state focus
        /// bookkeeping leaves the grid alone, so opening the lookup's popup does not count as
        /// leaving the grid.
        /// </summary>
        private bool ActiveDropDownOnGrid => this.FocusedGridControl?.View?.ActiveEditor is LookUpEditBase;

        /// <summary>
        /// Called before FocusedControl moves to frameworkElement, the new target. It saves the old
        /// focus, then clears the focus flag of the UIItem behind the old control. If the old
        /// control had no UIItem and focus is leaving the current grid while no grid lookup is
        /// active, the grid's UIItem is told it lost focus and FocusedGridControl is dropped.
        /// </summary>
        private void ManageLostFocus(FrameworkElement frameworkElement)
        {
            if (this.FocusedControl != null)
            {
                SaveFocus();

                if (this.FocusedControl.DataContext is UIItem uiItem)
                {
                    uiItem.IsFocused = false;
                }
                else if (this.FocusedGridControl != null && !ActiveDropDownOnGrid && frameworkElement.FindGridControl() != this.FocusedGridControl)
                {
                    if (this.FocusedGridControl.DataContext is UIItem uiItemForFocusedGrid)
                    {
                        uiItemForFocusedGrid.SetFocus(false);
                    }

                    this.FocusedGridControl = null;
                }

                this.FocusedControl = null;
            }
        }

        private FrameworkElement KnownFocusedControl(object source)
        {
            // Follows DataContext rather than visual parents. Each step continues only while the
            // DataContext is itself a FrameworkElement. For example, a TextBox bound to a UIItem
            // is returned at once, while a TextBlock whose DataContext is a string yields null and
            // the GotFocus event is ignored.
            while (source is FrameworkElement fe)
            {
                if (fe.DataContext is UIItem)
                    return fe;
                else if (fe.FindGridControl() != null || fe is Button)
                    return fe;
                else
                    source = fe.DataContext;
            }
            return null;
        }

        /// <summary>
        /// Auto-opens a lookup's drop-down on focus only when auto popups are allowed, nothing is
        /// selected, the popup is closed and can be opened, and the metadata's AutoPopup is not
        /// false (null counts as true). The bound value must also be empty, and a null item counts
        /// as empty. Returns true when it opened the popup, so GotFocus can mark the event handled.
        /// </summary>
        private bool OpenPopup(FrameworkElement fe, UIItem item)
        {
            if (this.AutoPopupAllowed)
            {
                LookUpEditBase lookUpEdit = fe as LookUpEditBase;
                if (lookUpEdit != null && lookUpEdit.SelectedItem == null && !lookUpEdit.IsPopupOpen)
                {
                    bool canOpenPopup = lookUpEdit.OpenPopupCommand?.CanExecute(null) ?? false;
                    if (canOpenPopup)
                    {
                        IDropDownListCore metadata = lookUpEdit.DataContext as IDropDownListCore;
                        if (metadata != null)
                        {
                            var autoPopup = metadata.AutoPopup.GetValueOrDefault(true);
                            if (autoPopup)
                            {
                                var value = item?.GetValue();
                                if (value == null)
                                {
                                    lookUpEdit.OpenPopupCommand.Execute(null);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        private void RendererControl_GotFocus(object sender, RoutedEventArgs e)
        {
            // While sticky focus is active, focus events do not change the bookkeeping.
            // RestoreStickyFocus owns FocusedControl and LastFocusedControl in that mode.
            if (this.StickyFocusMode)
            {
                return;
            }

            FrameworkElement fe = KnownFocusedControl(e.OriginalSource);
            if (fe != null)
            {
                bool focusChanged = false;
                // Focus that lands again on the same known element is not treated as a change, so
                // ManageLostFocus is skipped and no popup is auto-opened for it.
                if (this.FocusedControl != fe)
                {
                    ManageLostFocus(fe);
                    focusChanged = true;
                }

                this.FocusedControl = fe;

                if (!ActiveDropDownOnGrid) // Skipped when a dropDown on grid is active, cause by GotFocus on another grid occured, after combo with GetItemSource is composed
                {
                    FocusedGridControl = fe.FindGridControl();
                    // A button inside a grid that has no current row is resolved through its
                    // enclosing cell editor. That row becomes both current and selected, and the
                    // cell editor replaces the button as FocusedControl, so row-level commands act
                    // on the row whose button was clicked.
                    if (FocusedControl is Button && FocusedGridControl != null)
                    {
                        if (FocusedGridControl.CurrentItem == null)
                        {
                            LightweightCellEditor lightweightCellEditor = fe.FindAncestor<LightweightCellEditor>();
                            if (lightweightCellEditor != null)
                            {
                                FocusedGridControl.SelectedItem = FocusedGridControl.CurrentItem = lightweightCellEditor.RowData?.Row;
                                FocusedControl = lightweightCellEditor;
                            }
                        }
                    }
                }

                FrameworkElement focusedFe = FocusedGridControl ?? FocusedControl;
                UIItem item = focusedFe?.DataContext as UIItem;
                if (item != null)
                {
                    item.SetFocus(true);
                    SpinEdit spinEdit = focusedFe as SpinEdit;
                    // Select-all on focus applies only to enabled int? spin edits that ask for it.
                    // It is skipped while the left mouse button is held over the editor, so the
                    // caret placed by the click that focused it is not overridden.
                    if (spinEdit != null && spinEdit.IsEnabled && spinEdit.SelectAllOnGotFocus && spinEdit.EditValueType == typeof(int?))
                    {
                        if (!(spinEdit.IsMouseOver && Mouse.LeftButton == MouseButtonState.Pressed))
                        {
                            spinEdit.SelectAll();
                        }
                    }
                }

                this.SaveFocus();
                // The auto popup runs only after loading, in edit mode, and when focus actually
                // moved to a new element. Tabbing back into the same lookup therefore does not
                // reopen it.
                if (this.ViewModel?.LoadingData == false && this.ViewModel?.IsEditMode == true && focusChanged)
                {
                    e.Handled = OpenPopup(fe, item);
                }
            }
        }

        /// <summary>
        /// Hides and re-shows the focused grid's in-place editor so it shows the current value.
        /// Keyboard focus is cleared first except in sticky mode, where the sticky text edit must
        /// keep it. With no focused grid nothing happens.
        /// </summary>
        protected void RefreshFocused()
        {
            if (this.FocusedGridControl != null)
            {
                if (!this.StickyFocusMode)
                {
                    Keyboard.ClearFocus();
                }

                FocusedGridControl.View.HideEditor();
                FocusedGridControl.View.ShowEditor();
            }
        }

        #endregion

        private void RendererControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A freshly shown view takes focus when it loads, unless it was built ahead of time
            // for the cache or something inside already holds keyboard focus.
            if (!this.ViewModel.CreatedForCache && !this.IsKeyboardFocusWithin)
            {
                this.Focus();
            }
        }

        private void ViewModel_FinalizeLoadingContent(bool load, XPath focusedUIItemXPath)
        {
            try
            {
                if (!load)
                {
                    // A failed load closes the frame. Only during that close the shared form state
                    // reads Closed; CloseFrame(FormStateChange) restores the previous state
                    // afterwards.
                    CloseFrame(FormStateChange.Closed);
                }
                else
                {
                    if (this.ViewModel.CreatedForCache)
                    {
                        // A view built ahead of time for the cache stops listening as soon as it
                        // has loaded. A later LoadData or ReloadData subscribes it again.
                        UnSubscribeEvents();
                    }

                    if (this.StickyFocusMode)
                    {
                        this.RestoreStickyFocus();
                    }
                    else
                    {
                        if (!this.ViewModel.CreatedForCache)
                        {
                            // Only a visible, non-cached view moves focus to the item the view
                            // model named. Sticky mode instead puts focus back on the sticky text
                            // edit.
                            this.ViewModel.FocusItem(focusedUIItemXPath);
                        }
                    }
                }
            }
            finally
            {
                // Recorded in finally, so even if closing or focusing throws, IsViewModelLoaded
                // reflects the load result and CanUseInstanceInCacheMode no longer sees null.
                this.IsViewModelLoaded = load;
            }
        }
        /// <summary>
        /// Mirrors the view model's IsEditMode through the one-way binding from BindEditMode.
        /// CanClose and the key and lookup handlers read it from here.
        /// </summary>
        public bool IsEditMode
        {
            get { return (bool)GetValue(IsEditModeProperty); }
            set { SetValue(IsEditModeProperty, value); }
        }

        /// <summary>
        /// Defaults to false until the binding delivers the view model's value. OnEditModeChanged
        /// runs on every change.
        /// </summary>
        public static readonly DependencyProperty IsEditModeProperty =
            DependencyProperty.Register("IsEditMode", typeof(bool), typeof(RendererControl),
              new PropertyMetadata(false, OnEditModeChanged));

        private static void OnEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Static callback required by the dependency property system. It forwards to the
            // instance method, so focus is restored whenever edit mode turns on or off.
            if (d is RendererControl frameChrome)
            {
                frameChrome.OnEditModeChanged(e);
            }
        }

        private void OnEditModeChanged(DependencyPropertyChangedEventArgs e)
        {
            RestoreFocus();
        }

        private void BindEditMode()
        {
            // The binding source is the view model instance known at construction, not the
            // DataContext. It keeps pointing at that instance until
            // DependencyObjectHelper.ClearBindings removes it in Dispose.
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding("IsEditMode");
            binding.Mode = System.Windows.Data.BindingMode.OneWay;
            binding.Source = ViewModel;
            this.SetBinding(IsEditModeProperty, binding);
        }

        private void ViewModel_FinalizeOperation(bool restoreFocus)
        {
            // The view model decides per operation whether focus should return to the remembered
            // control. Without the flag the current focus is left alone.
            if (restoreFocus)
            {
                RestoreFocus();
            }
        }
        public void EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // A date edit's popup is hidden on every value change, before the loading check below.
            // Picking a day closes the calendar even while data is loading.
            DateEdit dateEdit = sender as DateEdit;
            if (dateEdit?.PopupElement != null)
            {
                dateEdit.PopupElement.Hide();
            }

            // LoadingData != false is true both while loading and when there is no view model, so
            // a missing view model also skips validation. Outside edit mode values are not
            // validated either.
            var loadingOrNotEditMode = this.ViewModel?.LoadingData != false || this.ViewModel?.IsEditMode != true;
            if (loadingOrNotEditMode)
            {
                return;
            }

            if (sender is Control sc &&
                sc.DataContext is UIItem item)
            {
                // Validation receives the new value straight from the event, before any binding
                // has written it to the UIItem.
                item.Validate(e.NewValue);
            }
        }

        /// <summary>
        /// A standalone editor follows its UIItem's AllowCalculator. A grid cell needs a resolved
        /// row and column, a column that allows the calculator and is not read-only, and a row that
        /// GridDataRowHelper does not report as read-only. Any other sender yields false.
        /// </summary>
        private bool IsCalculatorEnabled(object sender)
        {
            if (sender is FrameworkElement binded)
            {
                if (binded.DataContext is UIItem item)
                {
                    return item.AllowCalculator;
                }
                else if (binded.DataContext is EditGridCellData cell)
                {
                    GridDataRow currRow = cell.GridRow();
                    GridUIItem.Column col = cell.GridColumn();

                    return currRow != null && col != null
                        && col.AllowCalculator
                        && !col.ReadOnly
                        && !GridDataRowHelper.IsReadOnly(col, currRow);
                }
            }
            return false;
        }

        private void SetNumberValue(object sender, decimal value, Type type)
        {
            if (sender is FrameworkElement editor)
            {
                // The calculator always yields a decimal. When the base type reported by
                // TypeExtensions.GetBaseType is decimal it is used as is. Otherwise it is written
                // with XmlConvert, which is culture-invariant, and converted to the target type,
                // so 12 for an int target goes through the text "12".
                var number = TypeExtensions.GetBaseType(type) == typeof(decimal) ? value : XmlConverter.ToType(XmlConvert.ToString(value), type);
                if (editor.DataContext is UIItem item)
                {
                    // Both paths pass true as the final argument, the same flag the other value
                    // writes in this class use.
                    item.SetValue(number, true);
                }
                else if (editor.DataContext is EditGridCellData cell)
                {
                    GridDataRow row = cell.GridRow();
                    GridUIItem.Column col = cell.GridColumn();
                    if (row != null && col != null)
                    {
                        // A grid cell is changed through the column's parent grid item, identified
                        // by row and field name, rather than by writing to the editor.
                        col.Parent.CellChanged(row, col.FieldName, number, true);
                    }
                }
            }
        }

        public void SpinEdit_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            // Same pattern as EditValueChanged: a missing view model or a view that is loading
            // ignores the double-click.
            if (this.ViewModel?.LoadingData != false)
            {
                return;
            }

            var notInEditMode = this.ViewModel?.IsEditMode != true;
            if (notInEditMode)
            {
                return;
            }

            // Only the type is tested here; the pattern variable is not used afterwards.
            if (!(sender is Control sc))
            {
                return;
            }

            var se = sender as SpinEdit;
            if (se != null && !se.IsReadOnly && se.IsEnabled && IsCalculatorEnabled(sender))
            {
                // Opens the calculator on the spin edit, seeded with its current text. The chosen
                // decimal goes through SetNumberValue with the editor's EditValueType, so the
                // bound UIItem or grid cell receives a value of the editor's type.
                popupCalculator.Open(se, se.EditText, val => SetNumberValue(sender, val, se.EditValueType));
            }
        }

        public void Checked(object sender, RoutedEventArgs e)
        {
            // Only radio buttons hosted in a grid cell editor are handled. The row and column come
            // from that cell editor, and the column's parent grid item records this row as the
            // selected one for the column.
            if (VisualTreeHelpers.FindAncestor<CellEditor>(sender as DependencyObject) is CellEditor editorCell)
            {
                GridDataRow currRow = editorCell.GridRow();
                if (currRow != null)
                {
                    GridUIItem.Column col = editorCell.GridColumn();
                    col?.Parent.ChangeRadioColumnSelected(currRow, col.FieldName);
                }
            }
        }

        public void Unchecked(object sender, RoutedEventArgs e)
        {
            // Uses the same cell editor lookup as Checked, so radio buttons outside a grid are
            // ignored here too.
            if (VisualTreeHelpers.FindAncestor<CellEditor>(sender as DependencyObject) is CellEditor editorCell)
            {
                GridDataRow currRow = editorCell.GridRow();
                if (currRow != null)
                {
                    GridUIItem.Column col = editorCell.GridColumn();
                    if (col != null)
                    {
                        // Nie pozwalanie na przyciśnięcie przycisku radio przynależącego do tej samej kolumny - przy odznaczaniu
                        if (col.Parent.IsAnyInColumnChecked(col.FieldName).GetValueOrDefault())
                        {
                            return;
                        }

                        // Reached only when no row in the column is still checked, and this row is
                        // then passed to ChangeRadioColumnSelected exactly as in Checked. If
                        // another row already holds the check, the uncheck is accepted and nothing
                        // is changed.
                        col.Parent.ChangeRadioColumnSelected(currRow, col.FieldName);
                    }
                }
            }
        }

        public void LookupEdit_PopupOpening(object sender, OpenPopupEventArgs e)
        {
            // During loading the event is left untouched, including its Handled flag, so the
            // editor's default opening proceeds.
            if (this.ViewModel?.LoadingData == true)
            {
                return;
            }

            if (sender is Control sc)
            {
                UIItem item = sc.DataContext as UIItem;
                if (item != null)
                {
                    // A popup that is already open, or a read-only item, cancels the request and
                    // marks it handled. Otherwise the metadata is told the popup is about to open,
                    // so it can prepare its items first.
                    if ((sender as PopupBaseEdit)?.IsPopupOpen == true || item.IsReadOnly)
                    {
                        e.Cancel = true;
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        (item as ILabelWithValueAndDropDownList)?.OnPopupOpening();
                    }
                }
                else
                {
                    if (sc.DataContext is EditGridCellData cell)
                    {
                        GridDataRow currRow = cell.GridRow();
                        // Grid cell editors carry EditGridCellData instead of a UIItem, so
                        // read-only is checked per row and column through GridDataRowHelper.
                        if (GridDataRowHelper.IsReadOnly(cell.GridColumn(), currRow))
                        {
                            e.Cancel = true;
                            e.Handled = true;
                            return;
                        }
                    }
                }

                LookUpEdit luEdit = sender as LookUpEdit;
                if (luEdit != null)
                {
                    // The wait cursor and the hidden popup are undone in LookupEdit_PopupOpened,
                    // which queues making the popup visible at Render priority, and again in
                    // LookUpEditBase_PopupClosed.
                    AsyncWaitCursor.Show(3000);
                    luEdit.SetIsPopupVisible(false);
                }
            }

            // Reached only when the popup is allowed to open. Handled is explicitly cleared so the
            // default opening continues.
            e.Handled = false;
        }

        public void LookupEdit_EditorActivated(object sender, RoutedEventArgs e)
        {
            if (sender is Control sc)
            {
                // Only grid cell editors are handled here. Their column metadata is pointed at the
                // cell's row, then prepared as if a popup were opening, before the editor is used.
                if (sc.DataContext is EditGridCellData cell)
                {
                    IDropWithDisplayAndSelectionSources metadata = cell.GridColumnDrop();
                    if (metadata != null)
                    {
                        // The row index comes from GetGridRowIndex, that is, the row's position in
                        // its DataTable.
                        metadata.ConfigureGridRow(this.GetGridRowIndex(cell));
                        (metadata as ILabelWithValueAndDropDownList)?.OnPopupOpening();
                    }
                }
            }
        }

        public void LookupEdit_PopupClosing(object sender, ClosingPopupEventArgs e)
        {
            // A cancelling close is never blocked. Only a close that would accept a selection is
            // checked against the decorations.
            if (e.CloseMode == PopupCloseMode.Cancel)
            {
                return;
            }

            FrameworkElement fe = sender as FrameworkElement;
            // Only editors inside a grid cell whose column carries a GridUIItem.Column as
            // DataContext are considered. Anything else closes normally.
            GridUIItem.Column col = (fe?.DataContext as EditGridCellData)?.Column?.DataContext as GridUIItem.Column;
            if (col == null)
            {
                return;
            }

            GridUIItem grid = fe == null ? null : GridControlHelpers.FindGrid(fe);
            if (grid == null)
            {
                return;
            }

            LookUpEdit edit = fe as LookUpEdit;
            var element = edit.PopupElement as DevExpress.Xpf.Grid.GridControl;
            // The selected item is read from the popup's own grid. With nothing selected the popup
            // closes normally.
            var value = element?.SelectedItem;
            if (value == null)
            {
                return;
            }

            // nie zamykaj KL
            ConditionalDecoration stopCloseDecoration = GridHelpers.GetDropDownGridDecorations(col, grid, value)
                .Where(x => x.DecorationKind == GridCellDecorationKind.ShowDictionaryItemInDropDownListAndCheckCondition)
                .FirstOrDefault();

            if (stopCloseDecoration != null)
            {
                // A matching decoration without a delegate always keeps the list open. With a
                // delegate, the list stays open only when it returns true for the selected item.
                if (stopCloseDecoration.Delegate == null || (bool)stopCloseDecoration.Delegate.DynamicInvoke(value))
                {
                    e.Cancel = true;
                    e.Handled = true;
                }
            }
        }

        public void LookupEdit_PopupOpened(object sender, RoutedEventArgs e)
        {
            LookUpEdit le = sender as LookUpEdit;
            if (le != null)
            {
                // Only a popup that is a GridControl can receive the search prefix. For other
                // popups the stored key is left for the next PreviewKeyDown to reset.
                GridControl popup = le.PopupElement as GridControl;
                if (popup != null)
                {
                    DataViewBase view = popup.View;
                    if (view != null)
                    {
                        // przeniesienie napisu z edytora przez prefix searcha na popup
                        if (!string.IsNullOrEmpty(this.searchBoxPrefix_))
                        {
                            view.SearchString = this.searchBoxPrefix_;
                        }
                        // The prefix is used at most once. It is cleared even when empty, so a
                        // later opening by mouse does not reuse an old key.
                        this.searchBoxPrefix_ = null;
                    }
                }

                // Visibility and the wait cursor are switched at Render priority, after the
                // opening work already queued has run. This undoes the hiding done in
                // LookupEdit_PopupOpening.
                _ = System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
                {
                    le.SetIsPopupVisible(true);
                    AsyncWaitCursor.Hide();
                }));
            }
        }

        public void LookUpEditBase_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            LookUpEditBase lookUpEditBase = sender as LookUpEditBase;
            if (lookUpEditBase != null)
            {
                // Only a normal close commits checked-combo values. A string checked combo,
                // whether a standalone item or a grid column, receives the editor's final
                // EditValue.
                if (e.CloseMode == PopupCloseMode.Normal)
                {
                    LabelWithStringValueAndCheckedComboBoxEdit itemStrVal = lookUpEditBase.DataContext as LabelWithStringValueAndCheckedComboBoxEdit;
                    if (itemStrVal != null)
                    {
                        itemStrVal.SetValue(e.EditValue, true);
                    }

                    if (lookUpEditBase.DataContext is EditGridCellData cell)
                    {
                        if (cell.GridColumnDrop() is StringValueAndCheckedComboBoxEditColumn colStrVal)
                        {
                            colStrVal.SetValue(e.EditValue, true);
                        }
                    }
                }

                ILabelWithConcatenateListValueAndDropDownList currentCkeckedMetadata = lookUpEditBase.DataContext as ILabelWithConcatenateListValueAndDropDownList;
                if (currentCkeckedMetadata != null)
                {
                    // The caret is placed after the text just inserted. Its length is read by
                    // reflection from the DisplayMember property of the selected item. For
                    // example, with SelectionStart 2 and a chosen item showing "abc", the caret
                    // lands at 5. With no selected item it stays at SelectionStart.
                    int selectionMove = currentCkeckedMetadata.SelectedItem?.GetType().GetProperty(currentCkeckedMetadata.DisplayMember).GetValue(currentCkeckedMetadata.SelectedItem, null)?.ToString()?.Length ?? 0;
                    lookUpEditBase.SelectionStart = currentCkeckedMetadata.SelectionStart + selectionMove;
                    lookUpEditBase.SelectionLength = 0;
                }

                IDropDownListCore metadata = lookUpEditBase.DataContext as IDropDownListCore;
                // This runs for every close mode, including cancel. If the metadata names a next
                // field, focus jumps to it once the list closes.
                if (metadata != null && !string.IsNullOrEmpty(metadata.NextFieldName))
                {
                    XPath item = new XPath(XPathType.REAL);
                    // A name starting with the XPath root is an absolute path. Any other name is
                    // joined onto the parent of this item's XPath, so it names a sibling field.
                    if (metadata.NextFieldName.StartsWith(XPathExtensions.Root))
                    {
                        item.Path = metadata.NextFieldName;
                    }
                    else
                    {
                        item.Path = XPathExtensions.Join(metadata.XPath.Parent(), metadata.NextFieldName);
                    }

                    this.ViewModel.FocusItem(item);
                }

                LookUpEdit lookUpEdit = sender as LookUpEdit;
                if (lookUpEdit != null)
                {
                    // Hides the popup and the wait cursor started in LookupEdit_PopupOpening,
                    // whatever the close mode.
                    lookUpEdit.SetIsPopupVisible(false);
                    AsyncWaitCursor.Hide();
                }
            }
        }

        /// <summary>
        /// Krótkotrwałe przechowanie pierwszego wciśniętego klawisza do komórki listy wyboru (celem skierowania napisu na jej filtr)
        /// </summary>
        private string searchBoxPrefix_ = null;

        /// <summary>
        /// dla listy wyboru związanej z tabelą przepięcie fokusu na komórkę z filtrem, ale z zachowaniem napisu w filtrze (musi być krótkotrwale przechowany)
        /// </summary>
        public void LookupEdit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Cleared on every key, so only the most recent key before an opening counts. A key is
            // stored only in edit mode, while the popup is closed, and when KeyHelper.TranslateKey
            // maps it to a character other than '\0'. LookupEdit_PopupOpened consumes it as the
            // popup grid's search text.
            this.searchBoxPrefix_ = null;
            if (this.IsEditMode)
            {
                LookUpEdit luEdit = sender as LookUpEdit;
                if (luEdit != null && !luEdit.IsPopupOpen)
                {
                    char keyChar = KeyHelper.TranslateKey(e);
                    if (keyChar != '\0')
                    {
                        this.searchBoxPrefix_ = keyChar.ToString();
                    }
                }
            }
        }

        #region Sticky focus
        public bool StickyFocusMode
        {
            // The flag is stored on the view model and reads false when there is none. Setting it
            // without a view model does nothing.
            get => this.ViewModel?.StickyFocusMode == true;
            private set
            {
                if (this.ViewModel != null)
                {
                    this.ViewModel.StickyFocusMode = value;
                }
            }
        }

        /// <summary>
        /// The text edit that committed its value with Enter. It is kept until a StickyFocusChanged
        /// signal reports that sticky focus ended.
        /// </summary>
        private FrameworkElement StickyControl { get; set; }

        private void RestoreStickyFocus()
        {
            // Marks the UIItem focused, points both focus references at the sticky control and
            // focuses it. With no sticky control nothing happens, so RestoreFocus in sticky mode
            // may leave focus unchanged.
            if (this.StickyControl != null)
            {
                if (this.StickyControl.DataContext is UIItem item)
                {
                    item.SetFocus(true);
                }

                this.FocusedControl = LastFocusedControl = this.StickyControl;
                this.StickyControl.Focus();
            }
        }

        private void OnStickyFocusChanged(StickyFocusChanged e)
        {
            // Focus returns to the sticky control once more when the mode ends, and then the
            // control is forgotten. A signal reporting true is ignored.
            if (!e.StickyFocus)
            {
                this.RestoreStickyFocus();
                this.StickyControl = null;
            }
        }

        public void TextEdit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is FrameworkElement fe &&
                fe.DataContext is UIItem item)
            {
                // Only a plain Enter, without modifiers, on an item configured with StickyFocus is
                // handled. Blank text lets the Enter key pass through unhandled.
                if (e.Key == Key.Return &&
                    e.KeyboardDevice.Modifiers == ModifierKeys.None &&
                    item.StickyFocus)
                {
                    TextEdit te = sender as TextEdit;
                    if (te != null && !string.IsNullOrWhiteSpace(te.Text))
                    {
                        try
                        {
                            // Sticky mode is switched on before the value is set, so focus changes
                            // caused by SetValue are ignored by GotFocus and RestoreFocus returns
                            // to this edit.
                            this.StickyFocusMode = true;
                            StickyControl = FocusedControl = LastFocusedControl = te;
                            item.SetValue(te.Text, true);
                        }
                        finally
                        {
                            // The reset runs in finally, so it is queued even if SetValue throws.
                            // Queuing at ContextIdle lets the dispatcher finish the work SetValue
                            // triggered before focus bookkeeping resumes.
                            _ = System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, () =>
                            {
                                StickyFocusMode = false;
                            });
                        }
                        // Marked handled so the Enter key does not go on to other key handlers.
                        e.Handled = true;
                    }
                }
            }
        }
        #endregion

        private void RendererControlGrid_HandleKey(object sender, KeyEventArgs e)
        {
            bool handled = false;

            // A popup form only closes on Ctrl+F4, and its buttons and toolbar commands are not
            // searched. Context menu, shortcuts, tabs and space substitution still follow for both
            // kinds of form.
            if (this.ViewModel is RendererPopupViewModel popupViewModel)
            {
                if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.F4)
                {
                    popupViewModel.ExecuteClose();
                    handled = true;
                }
            }
            else
            {
                // Each later step runs only while handled is still false, so the first match wins,
                // in the order button, toolbar, context menu, keyboard shortcut, tab, space
                // substitution.
                handled |= ExecuteButtonCommand(e);
                if (!handled)
                {
                    handled |= ExecuteToolbarCommand(e);
                }
            }

            if (!handled)
            {
                handled |= ExecuteContextMenuCommand(e);
            }
            if (!handled)
            {
                handled |= ExecuteKeyboardShortcutCommand(e);
            }
            if (!handled)
            {
                handled |= ExecuteTabItemFocus(e);
            }
            if (!handled)
            {
                handled |= ExecuteSetValueInsteadOfASpace(e);
            }

            e.Handled = handled;
        }

        private void RendererControlGrid_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Gestures in the view model's SpecialKeyGestures act on key-up and all others on
            // key-down, so each key reaches the command chain exactly once. For example, if F10 is
            // listed, its command runs when the key is released.
            if (SpecialKey(e))
            {
                RendererControlGrid_HandleKey(sender, e);
            }
        }

        private void RendererControlGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!SpecialKey(e))
            {
                RendererControlGrid_HandleKey(sender, e);
            }
        }

        private bool SpecialKey(KeyEventArgs e)
        {
            // Matches e.Key, not the SystemKey behind Alt combinations, with exactly the same
            // modifiers.
            return this.ViewModel.SpecialKeyGestures.Where(x => x.Key == e.Key && x.Modifiers == e.KeyboardDevice.Modifiers).Any();
        }

        private Key TrueKey(KeyEventArgs e)
        {
            // Alt combinations arrive as Key.System with the real key in SystemKey. For Alt+S this
            // returns S, so hot keys defined with Alt can match.
            return e.Key == Key.System ? e.SystemKey : e.Key;
        }

        private bool ExecuteContextMenuCommand(KeyEventArgs e)
        {
            var key = this.TrueKey(e);
            // The first context menu item whose hot key matches both key and exact modifiers wins,
            // including items not visible in the menu. It runs only if its command can execute.
            var menuHotKey = this.ViewModel.ContextMenuItemsAll?.Where(x => x.HotKey != null && x.HotKey.Key == key && x.HotKey.Modifiers == e.KeyboardDevice.Modifiers)?.FirstOrDefault();
            if (menuHotKey?.Command?.CanExecute(null) == true)
            {
                menuHotKey.Command.Execute(null);
                return true;
            }
            return false;
        }

        private bool ExecuteKeyboardShortcutCommand(KeyEventArgs e)
        {
            var key = this.TrueKey(e);
            // Same matching as the context menu lookup, but over the view model's keyboard
            // shortcut list.
            var menuHotKey = this.ViewModel.KeyboardShortsuts?.Where(x => x.HotKey != null && x.HotKey.Key == key && x.HotKey.Modifiers == e.KeyboardDevice.Modifiers)?.FirstOrDefault();
            if (menuHotKey?.Command?.CanExecute(null) == true)
            {
                menuHotKey.Command.Execute(null);
                return true;
            }
            return false;
        }

        private bool ExecuteButtonCommand(KeyEventArgs e)
        {
            var command = FindButtonCommand(e);
            bool handled = false;
            // A matching button whose command cannot execute leaves the key unhandled, so the
            // toolbar lookup still gets a chance.
            if (command?.CanExecute(null) == true)
            {
                command.Execute(null);
                handled = true;
            }

            return handled;
        }

        private ICommand FindButtonCommand(KeyEventArgs e)
        {
            // Only visible buttons with a command are candidates. The gesture is compared with
            // e.Key rather than TrueKey, so a button gesture involving Alt does not match here.
            return this.ViewModel?.ButtonItemsAll?.Where(x => x.Command != null
                && x.IsVisible
                && x.KeyGesture?.Key == e.Key
                && x.KeyGesture?.Modifiers == Keyboard.Modifiers).FirstOrDefault()?.Command;
        }

        private bool ExecuteToolbarCommand(KeyEventArgs e)
        {
            var command = FindToolbarCommand(e);
            bool handled = false;
            if (command?.CanExecute(null) == true)
            {
                command.Execute(null);
                handled = true;
            }

            return handled;
        }

        private ICommand FindToolbarCommand(KeyEventArgs e)
        {
            if (this.ViewModel?.Commands == null)
            {
                return null;
            }

            // The first input plugin with a matching KeyBinding wins. If that plugin is not an
            // ICommandPlugin, the cast yields null and the search falls through to the plugins'
            // menus.
            ICommandPlugin topLevelCommand = this.ViewModel.Commands.Select(x => x as IInputCommandPlugin)
                .Where(x => x != null)
                .Where(x => x.InputBindings.OfType<KeyBinding>().Any(i => i.Modifiers == e.KeyboardDevice.Modifiers && i.Key == e.Key))
                .FirstOrDefault() as ICommandPlugin;
            if (topLevelCommand != null)
            {
                return topLevelCommand;
            }
            else
            {
                var commands = this.ViewModel.Commands.Select(x => x as ICommandPluginWithMenu).Where(x => x != null);
                CardIndexMenuOperation menuOperation = null;
                if (commands != null)
                {
                    // Plugins are searched in order, and the first plugin whose menu tree contains
                    // a match ends the search.
                    foreach (ICommandPluginWithMenu command in commands)
                    {
                        menuOperation = FindMenuOperationCommand(command.MenuItems, e);

                        if (menuOperation != null)
                        {
                            break;
                        }
                    }

                    if (menuOperation != null)
                    {
                        return menuOperation.Command;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first search in which an item is checked before its children and the first match
        /// in the whole tree is returned. For menus [A with children A1, A2; B] where A2 and B
        /// share the gesture, A2 is returned. A null list yields null.
        /// </summary>
        private CardIndexMenuOperation FindMenuOperationCommand(IList<CardIndexMenuOperation> cardIndexMenuOperations, KeyEventArgs e)
        {
            if (cardIndexMenuOperations == null)
            {
                return null;
            }

            CardIndexMenuOperation foundedCommand = null;
            foreach (var item in cardIndexMenuOperations)
            {
                // Modifiers come from the global Keyboard state, as in FindButtonCommand, and not
                // from the event's device.
                if (item.HotKey?.Key == e.Key && item.HotKey?.Modifiers == Keyboard.Modifiers)
                {
                    return item;
                }
                else
                {
                    foundedCommand = FindMenuOperationCommand(item.CardIndexMenuOperations, e);
                    if (foundedCommand != null)
                    {
                        break;
                    }
                }
            }

            return foundedCommand;
        }

        /// <summary>
        /// Commits any edit pending in the focused metadata grid, so switching tabs does not lose a
        /// value still in a cell editor.
        /// </summary>
        private void SaveChangedValue()
        {
            if (this.FocusedGridControl is MetaDataGridControl metaDataGridControl && metaDataGridControl.View != null)
            {
                metaDataGridControl.View.CommitEditing(true, false);
            }
        }

        private TabUIItem GetTabUIItem()
        {
            // Only the first TabUIItem among the root item's descendants is used for keyboard tab
            // switching.
            return this.ViewModel?.RootItem?.AllItems?.Select(x => x as TabUIItem).Where(x => x != null).FirstOrDefault();
        }

        private bool ExecuteTabItemFocus(KeyEventArgs e)
        {
            // Tab keys do nothing while loading or when the form has no UI items.
            if (this.ViewModel == null || this.ViewModel.LoadingData || this.ViewModel.UIItems == null || this.ViewModel.UIItems.Count == 0)
            {
                return false;
            }

            var tabUIItem = this.GetTabUIItem();
            if (tabUIItem != null)
            {
                // Alt+Left and Alt+Right switch to the previous or next tab after committing a
                // grid edit. Another Alt combination falls out of the switch unhandled. Every
                // other key is offered to FocusTabItem.
                if (e.Key == Key.System && e.KeyboardDevice.Modifiers == ModifierKeys.Alt)
                {
                    switch (e.SystemKey)
                    {
                        case Key.Left:
                            SaveChangedValue();
                            tabUIItem.SelectPrev();
                            return true;
                        case Key.Right:
                            SaveChangedValue();
                            tabUIItem.SelectNext();
                            return true;
                    }
                }
                else
                {
                    return tabUIItem.FocusTabItem(e.Key, Keyboard.Modifiers);
                }
            }

            return false;
        }

        private bool ExecuteSetValueInsteadOfASpace(KeyEventArgs e)
        {
            // Only the Space key is considered, and only after loading in a form with UI items.
            if (this.ViewModel == null || this.ViewModel.LoadingData
                || this.ViewModel.UIItems == null || this.ViewModel.UIItems.Count == 0
                || e.Key != Key.Space)
            {
                return false;
            }

            // Applies only when the focused control's UIItem defines a replacement text and the
            // key came from a text box.
            if (this.FocusedControl?.DataContext is UIItem item && !string.IsNullOrEmpty(item?.UIMetadata?.ValueInsteadOfASpace)
                && e.OriginalSource is System.Windows.Controls.Primitives.TextBoxBase textBox)
            {
                // AppendText adds the replacement at the end of the text, not at the caret.
                // Returning true marks the key handled, so the space itself is not typed.
                textBox.AppendText(item.UIMetadata.ValueInsteadOfASpace);
                return true;
            }

            return false;
        }

        public void LookUpEditBase_Spin(object sender, SpinEventArgs e)
        {
            LookUpEditBase lookUpEditBase = sender as LookUpEditBase;
            // edytor z listą wyboru może obsługiwać zwiększanie/zmniejszanie wartości jako wybór elementu z rozwiniętej listy
            // (w przeciwieństwie do głębszego OOB, gdzie nie rozwijana lista tylko zmienia bieżącą pozycję)
            if (lookUpEditBase != null && !e.IsSpinUp && lookUpEditBase.OpenPopupCommand != null && lookUpEditBase.OpenPopupCommand.CanExecute(null))
            {
                // Spin naciśnięty - rozwiń listę wyboru
                lookUpEditBase.OpenPopupCommand.Execute(null);
            }
            // można pominąć OOB
            e.Handled = true;
        }

        /// <summary>
        /// Reacts only to user-driven changes after loading, that is, while the editor has keyboard
        /// focus within or is under the mouse, so programmatic selection changes are ignored.
        /// </summary>
        public void LookUpEditBase_SelectedIndexChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel?.LoadingData != false)
            {
                return;
            }

            LookUpEditBase lookUpEditBase = sender as LookUpEditBase;
            if (lookUpEditBase != null && (lookUpEditBase.IsKeyboardFocusWithin || lookUpEditBase.IsMouseOver))
            {
                IDropDownListCore metadata = lookUpEditBase.DataContext as IDropDownListCore;
                if (metadata != null)
                {
                    var valueToSet = lookUpEditBase.SelectedItem;

                    if (valueToSet != null && !string.IsNullOrEmpty(metadata.DisplayMember))
                    {
                        // The display value is read by reflection from the DisplayMember property,
                        // so validation sees the displayed value and not the item object.
                        valueToSet = valueToSet.GetType().GetProperty(metadata.DisplayMember).GetValue(valueToSet, null);
                    }

                    (metadata as UIItem)?.Validate(valueToSet);
                }

                ILabelWithConcatenateListValueAndDropDownList currentCkeckedMetadata = lookUpEditBase.DataContext
                    as ILabelWithConcatenateListValueAndDropDownList;
                if (currentCkeckedMetadata != null)
                {
                    // The selection range and item are stored on the metadata before the edit text
                    // is rewritten. LookUpEditBase_PopupClosed uses them to place the caret after
                    // the inserted text.
                    currentCkeckedMetadata.SelectionStart = lookUpEditBase.SelectionStart;
                    currentCkeckedMetadata.SelectionLength = lookUpEditBase.SelectionLength;
                    currentCkeckedMetadata.SelectedItem = lookUpEditBase.SelectedItem;
                    // The selected item's display text replaces the current selection in the edit
                    // text. For example, "x,y" with SelectionStart 2 and length 1 becomes "x,z"
                    // when "z" is chosen. DisplayMember must be non-null here; a null SelectedItem inserts nothing.
                    string textToInsert = lookUpEditBase.SelectedItem?.GetType().GetProperty(currentCkeckedMetadata.DisplayMember).GetValue(lookUpEditBase.SelectedItem, null).ToString() ?? string.Empty;

                    StringBuilder text = new StringBuilder(lookUpEditBase.DisplayText);
                    _ = text.Remove(lookUpEditBase.SelectionStart, lookUpEditBase.SelectionLength);

                    _ = text.Insert(lookUpEditBase.SelectionStart, textToInsert);

                    lookUpEditBase.EditValue = text.ToString();
                }
                else
                {
                    // A single-value list only records the selection. It is committed immediately
                    // only in FastUpdateMode.
                    ILabelWithValueAndDropDownList commitMetadata = lookUpEditBase.DataContext as ILabelWithValueAndDropDownList;
                    if (commitMetadata != null)
                    {
                        // Skoro została to normalna kolumna tabeli (np. JOURNAL_ITEM.KOR), to ustaw zgodnie z oczekiwaniem na FAKULTATYWNĄ KL (tylko z kompletem atrybutów)
                        commitMetadata.SelectedItem = lookUpEditBase.SelectedItem;
                        if (commitMetadata.FastUpdateMode)
                        {
                            commitMetadata.CommitSelectedItem();
                        }
                    }
                    else
                    {
                        // Server-mode lists show a wait cursor while the selection is assigned,
                        // but only when the metadata reports itself as heavy.
                        IServerModeLabelWithValueAndDropDownList commitLargeMetadata = lookUpEditBase.DataContext as IServerModeLabelWithValueAndDropDownList;
                        if (commitLargeMetadata != null)
                        {
                            // Skoro została to normalna kolumna tabeli (np. JOURNAL_ITEM.KOR), to ustaw zgodnie z oczekiwaniem na FAKULTATYWNĄ KL (tylko z kompletem atrybutów)
                            using (ConditionalWaitCursor cursor = new ConditionalWaitCursor(commitLargeMetadata.IsHeavy))
                            {
                                commitLargeMetadata.SelectedItem = lookUpEditBase.SelectedItem;
                            }
                        }
                        else
                        {
                            // może być związana z gridem
                            if (lookUpEditBase.DataContext is EditGridCellData cell)
                            {
                                IDropWithDisplayAndSelectionSources drop = cell.GridColumnDrop();
                                if (drop != null && lookUpEditBase.SelectedItem != null)
                                {
                                    // The column's drop metadata is pointed at this cell's row
                                    // before the selection is assigned or committed.
                                    drop.ConfigureGridRow(this.GetGridRowIndex(cell));

                                    // For the "Marker" item template the selection is not written
                                    // into the metadata. Instead the editor is reset to the
                                    // metadata's current selection.
                                    if ((drop as UIItem).UIMetadata?.DropDownListOptions?.ItemTemplate != "Marker")
                                    {
                                        using (ConditionalWaitCursor cursor = new ConditionalWaitCursor(drop.IsHeavy))
                                        {
                                            drop.SelectedItem = lookUpEditBase.SelectedItem;
                                        }
                                    }
                                    else
                                    {
                                        lookUpEditBase.SelectedItem = drop.SelectedItem;
                                    }

                                    ILabelWithValueAndDropDownList commitCellMetadata = drop as ILabelWithValueAndDropDownList;
                                    if (commitCellMetadata != null && commitCellMetadata.FastUpdateMode)
                                    {
                                        commitCellMetadata.CommitSelectedItem();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private int GetGridRowIndex(EditGridCellData cell)
        {
            // Returns the row's position in its DataTable, not its visual position in the grid.
            // For the third row added to the table the result is 2, whatever the grid's sorting.
            DataRowView dataRowView = (cell.Row as DataRowView);
            DataRow dr = dataRowView?.Row;
            return dr.Table.Rows.IndexOf(dr);
        }

        public void LookUpEditWithTree_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Builds a tree path for the display text. The loop inserts each node's display value
            // at the front while walking up by ParentFieldName until the parent is not found. For
            // C under B under A the list becomes [A, B, C], removing the first entry leaves [B,
            // C], and the text is \B\C. A node with no parent shows just the separator.
            var lookUpEditBase = sender as LookUpEditBase;
            if (lookUpEditBase != null && e.EditValue != null)
            {
                if (lookUpEditBase.DataContext is ILabelWithValueAndLookupWithTree metadata)
                {
                    var ret = new List<string>();
                    var item = metadata.FindItem(e.EditValue, metadata.ValueMember);
                    if (item != null)
                    {
                        do
                        {
                            ret.Insert(0, PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.GetPropertyValue(item, metadata.DisplayMember).ToString());
                            item = metadata.FindItem(PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools.FiltersHelper.GetPropertyValue(item, metadata.ParentFieldName), metadata.ValueMember);
                        } while (item != null);

                        ret.RemoveAt(0);    // Remove Value
                        e.DisplayText = @"\" + string.Join(@"\", ret);
                        e.Handled = true;
                    }
                }
            }
        }

        public void HyperlinkEdit_RequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            // Adjusts the link just before navigation. The link type comes from the hyperlink item
            // or from the grid column, and defaults to Standard, which leaves the link unchanged.
            HyperlinkEdit hyperlinkEdit = sender as HyperlinkEdit;
            if (hyperlinkEdit != null)
            {
                HyperlinkType hyperlinkType = HyperlinkType.Standard;

                ILabelWithHyperlinkValueItem textEdit = hyperlinkEdit.DataContext as ILabelWithHyperlinkValueItem;
                if (textEdit != null)
                {
                    hyperlinkType = textEdit.HyperlinkType;
                }
                else if (hyperlinkEdit.DataContext is EditGridCellData cell)
                {
                    GridUIItem.Column column = cell.GridColumn();
                    if (column != null)
                    {
                        hyperlinkType = column.HyperlinkType;
                    }
                }

                if (hyperlinkType == HyperlinkType.EMail)
                {
                    // An e-mail value gets the mailto: scheme unless it already starts with it,
                    // compared case-insensitively.
                    if (!e.NavigationUrl.StartsWith("mailto:", StringComparison.CurrentCultureIgnoreCase))
                    {
                        e.NavigationUrl = "mailto:" + e.NavigationUrl;
                    }
                }
                else if (hyperlinkType == HyperlinkType.Web)
                {
                    var stdPrefixes = new[] { "https://", "http://" };
                    if (stdPrefixes.FirstOrDefault(s => e.NavigationUrl.StartsWith(s, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        e.NavigationUrl = stdPrefixes[0] + e.NavigationUrl;
                    }
                }
            }
        }

        public void LookUpEditBase_Loaded(object sender, RoutedEventArgs e)
        {
            LookUpEditBase lookUpEdit = sender as LookUpEditBase;
            if (lookUpEdit != null)
            {
                ILabelWithValueAndDropDownList metadata = lookUpEdit.DataContext as ILabelWithValueAndDropDownList;
                if (metadata != null)
                {
                    // Zdarza się, z nieznanych powodów, że nie jest aktualizowany LookUpEditBase (nie wyświetla się zawartość)
                    // wykorzystuję to do ręcznego zlecenia odświeżenia
                    if (lookUpEdit.EditValue == null && metadata.GetValue() != null)
                    {
                        // Only an EditValue binding marked dirty is refreshed from its source, and
                        // only when the editor is empty while the metadata holds a value.
                        BindingExpression expr = lookUpEdit.GetBindingExpression(LookUpEdit.EditValueProperty);
                        if (expr.IsDirty)
                        {
                            expr.UpdateTarget();
                        }
                    }
                }
            }
        }

        public void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Checking a radio button writes that button's CheckedValue into the item's Value, so
            // the group's value follows the chosen button.
            if (sender is RadioButton rb &&
                rb.DataContext is RadioButtonItem item)
            {
                item.Value = item.CheckedValue;
            }
        }
        public void ComboBoxEdit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ignored while loading or without a view model, like the other editor handlers.
            if (this.ViewModel?.LoadingData != false)
            {
                return;
            }

            LookUpEditBase lookUpEdit = sender as LookUpEditBase;
            // In a token combo a comma is swallowed and replaced by an Enter key-down raised on
            // the inner text box, so typing a comma finishes the current token.
            if (lookUpEdit?.DataContext is LabelWithStringValueAndTokenComboBoxEdit && e.Key == Key.OemComma)
            {
                e.Handled = true;
                if (e.OriginalSource is TextBox textBox)
                {
                    textBox.RaiseEvent(new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual((TextBox)e.OriginalSource), 0, Key.Return) { RoutedEvent = Keyboard.PreviewKeyDownEvent });
                }
            }
        }
        private bool ViewModel_IsMouseOverUIItem(object dataContext)
        {
            // Checks every visual descendant for one bound to the given data context that is
            // currently under the mouse. No descendants yields false.
            var fElements = this.FindVisualChildren<FrameworkElement>();
            if (fElements == null)
            {
                return false;
            }

            return fElements.Any(x => x.DataContext == dataContext && x.IsMouseOver);
        }

        private void RendererControl_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Wymienione powinno zajść przed ContextMenu_Opened
            // Wywołanie RefreshContextMenu jako handler ContextMenu_Opened spowoduje, że nie będą dostępne polecenia corazpierwszej, która pojawi się na ContextMenu
            this.ViewModel.PrepereVisibleContextMenuItems();
            this.ViewModel.RefreshContextMenu();
        }

        private void ContextMenu_Loaded(object sender, RoutedEventArgs e)
        {
            // To gubi pozbawione HotKey informacji o gestach
            this.ViewModel.RefreshContextMenu();
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            if (sender is ContextMenu contextMenu)
            {
                RecalculateContextMenuWidth(contextMenu);
            }
        }

        /// <summary>
        /// Width is the widest visible header plus the widest gesture text plus 60. For headers up
        /// to 120 and gestures up to 40, the menu becomes 220 wide. Only visible items whose
        /// containers already exist are measured, each in a new TextBlock outside the visual tree,
        /// so the menu's own text styling is not applied to the measurement.
        /// </summary>
        private void RecalculateContextMenuWidth(ContextMenu contextMenu)
        {
            // Obliczanie maksymalnej szerokości elementów w kontekstowym menu
            double maxWidth = 0;

            // Obliczanie szerokości InputGestureText
            double maxInputGestureTextWidth = 0;

            // Iteruj przez elementy menu kontekstowego, aby obliczyć maksymalną szerokość
            foreach (var item in contextMenu.Items)
            {
                if (contextMenu.ItemContainerGenerator.ContainerFromItem(item) is MenuItem menuItem)
                {
                    if (menuItem.IsVisible)
                    {
                        var textBlock = new TextBlock
                        {
                            Text = menuItem.Header.ToString()
                        };
                        textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        maxWidth = Math.Max(maxWidth, textBlock.DesiredSize.Width);

                        // Oblicz szerokość InputGestureText
                        var gestureTextBlock = new TextBlock
                        {
                            Text = menuItem.InputGestureText
                        };
                        gestureTextBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                        maxInputGestureTextWidth = Math.Max(maxInputGestureTextWidth, gestureTextBlock.DesiredSize.Width);
                    }
                }
            }

            // Dostosowanie szerokości menu kontekstowego
            contextMenu.Width = maxWidth + maxInputGestureTextWidth + 60; // +60 na odstęp między elementami menu

            // Odświeżenie layoutu
            contextMenu.InvalidateVisual();
            contextMenu.InvalidateMeasure();
            contextMenu.UpdateLayout();
        }

        public void ActivateFrame()
        {
            // Activate, bury and minimize requests are ignored while the view model holds
            // ClosingFrameLock.
            if (!this.ClosingFrameLock)
            {
                this.ActivateView();
            }
        }

        public void BuryFrame()
        {
            if (!this.ClosingFrameLock)
            {
                this.BuryView();
            }
        }

        public void MinimizeFrame()
        {
            if (!this.ClosingFrameLock)
            {
                this.MinimizeView();
            }
        }

        public void CloseFrame()
        {
            if (!this.ClosingFrameLock)
            {
                if (this.IsPopup)
                {
                    // A popup pumps pending dispatcher work through DoEvents before it closes.
                    DoEvents();
                }
                this.CloseView(true);
            }
        }

        public bool ClosingFrameLock => this.ViewModel?.ClosingFrameLock == true;

        /// <summary>
        /// The shared form state reads the given value only for the duration of the close. The
        /// finally block restores the previous state even if closing throws.
        /// </summary>
        private void CloseFrame(FormStateChange state)
        {
            var previous = this.formStateInfo.State;
            try
            {
                this.formStateInfo.State = state;
                this.CloseFrame();
            }
            finally
            {
                this.formStateInfo.State = previous;
            }
        }

        public void ClosingFrame()
        {
            // Notifies the view model first and then the child controls. The whole notification is
            // skipped while ClosingFrameLock is held.
            if (!this.ClosingFrameLock)
            {
                this.ViewModel?.ClosingFrame();
                CleanupHelper.InvokeClosingFrameForChildren(this);
            }
        }

        public bool CanClose()
        {
            // Outside edit mode closing is always allowed.
            if (!this.IsEditMode)
            {
                // Skoro nie jest w edycji - to można zawsze zamykać
                return true;
            }

            // When no update seems needed yet, focus is moved away and back to commit any pending
            // editor text. That can make NeedsRecordUpdate true, which is why it is checked again
            // below.
            if (!this.ViewModel.NeedsRecordUpdate)
            {
                this.UpdateLastFocusedValue();
            }

            var operationParams = new Dictionary<string, object>();
            operationParams.Add("IsUnderClosing", true);
            // Still clean after the commit: editing is cancelled with IsUnderClosing set, and the
            // close goes ahead.
            if (!this.ViewModel.NeedsRecordUpdate)
            {
                // Skoro obecnie nie ma potrzeby zapisu, to zamknij (i anuluj edycję)
                this.ViewModel.ExecuteCancel(operationParams);
                return true;
            }

            if (this.ViewModel.IsCustomClose)
            {
                // Skoro użytkownik wymagał swojego zachowania podczas zamykania rekordu to nie kontynuuj danego algorytmu - istotna informacja dla użytkownika!!
                operationParams.Add("IsEdited", this.IsEditMode);
                operationParams.Add("IsModified", this.ViewModel.NeedsRecordUpdate);

                // A custom close succeeds only if the view model's handler reports success and the
                // form has left edit mode.
                bool success = this.ViewModel.ExecuteCustomClose(operationParams) && !this.IsEditMode;
                return success;
            }

            // Pytaję o sens zamknięcia gdy trzeba
            MessageResult pytanie1Odp = this.ViewModel.CancelOnCloseByDefault ? MessageResult.No : MessageResult.Yes;
            if (this.ViewModel.ShowQuestionOnClose)
            {
                pytanie1Odp = this.showMessage.ShowMessage("Dane zostały zmodyfikowane.\nCzy zapisać zmiany ?", "Pytanie", PossibleResults.YesNoCancel, MessageType.Question, MessageResult.Cancel, this);
            }

            switch (pytanie1Odp)
            {
                case MessageResult.Cancel:
                    {
                        //Anulowane zatrzymanie procesu zamykania
                        return false;
                    }
                case MessageResult.Yes:
                    {
                        // Potwierdzenie zamknięcia -> zapis zmian, wycofane edycji, powrócenie do wyszukiwarki
                        UpdateLastFocusedValue();
                        this.ViewModel.ExecuteUpdate(operationParams);
                        // The close is allowed only if saving ended edit mode. A failed save keeps
                        // the form open.
                        return !this.IsEditMode;
                    }
                case MessageResult.No:
                    {
                        // Potwierdzenie zamknięcia -> wycofane edycji, powrócenie do wyszukiwarki
                        this.ViewModel.ExecuteCancel(operationParams);
                        // Likewise, the close is allowed only once cancelling has actually left
                        // edit mode.
                        return !this.IsEditMode;
                    }
                default:
                    {
                        // Błąd after kontrolki formularza
                        return true;
                    }
            }
        }

        protected bool IsPopup
        {
            // Popup behaviour is decided by the view model's type. IsReverted, Revert, CloseFrame
            // and the key handling check it.
            get { return this.ViewModel is RendererPopupViewModel; }
        }

        #region IRevertability - we are revertable if and only if theres is such control and it is good to reuse
        public bool IsReverted()
        {
            // A popup is never pooled. Any other view counts as reverted when the pool holds this
            // instance under its DataName.
            return this.IsPopup == false && this.metadataViewPool.Contains(this.DataName, this);
        }

        public bool Revert()
        {
            // Returning to the pool needs a non-popup, cacheable instance and a form state of
            // ChangeItem, ClearSearchResults or AfterLastSearch. In every other case the method
            // returns false.
            if (this.IsPopup == false && this.CanUseInstanceInCacheMode)
            {
                if (this.formStateInfo.State == FormStateChange.ChangeItem ||
                    this.formStateInfo.State == FormStateChange.ClearSearchResults ||
                    this.formStateInfo.State == FormStateChange.AfterLastSearch)
                {

                    // The pool receives two callbacks. One ends the view model's link. The other
                    // prepares the instance by resetting grid filters, unsubscribing, clearing
                    // focus data and closing the calculator, and then reports whether the view
                    // model is ready to be reverted.
                    return this.metadataViewPool.Revert(
                        this.DataName,
                        this,
                        endLinkAction: () =>
                        {
                            this.ViewModel?.EndLink();
                        },
                        prepeareAction: () =>
                        {
                            this.ResetSettings();
                            this.UnSubscribeEvents();
                            this.ClearFocusData();
                            this.popupCalculator.Close(this.rendererControlGrid, true);

                            return this.ViewModel?.PrepeareToRevert() == true;
                        });
                }
            }
            return false;
        }
        #endregion

        private void UpdateLastFocusedValue()
        {
            // Does nothing in sticky mode or outside edit mode.
            if (this.StickyFocusMode)
            {
                return;
            }

            if (this.IsEditMode)
            {
                try
                {
                    // Auto popups are suppressed while focus is moved, so passing through a lookup
                    // does not open it. The flag is restored in finally.
                    this.AutoPopupAllowed = false;
                    FrameworkElement target = LastFocusedControl;
                    target?.Focus();
                    // Two candidates: the element with keyboard focus and the logically focused
                    // element in the parent's focus scope. Either may be null, and the first one
                    // that can move focus and then take it back ends the loop.
                    FrameworkElement[] elements = new FrameworkElement[] { Keyboard.FocusedElement as FrameworkElement, FocusManager.GetFocusedElement(this.Parent) as FrameworkElement };
                    foreach (FrameworkElement element in elements)
                    {
                        if (element != null)
                        {
                            // Moving focus away forces the focused editor to commit its value.
                            // Backward is tried when Forward fails, and the element is then
                            // focused again.
                            var moved = element.MoveFocus(this.Forward);
                            if (moved == false)
                            {
                                moved = element.MoveFocus(this.Backward);
                            }

                            if (moved)
                            {
                                if (element is MetaDataGridControl grid)
                                {
                                    try
                                    {
                                        // For a metadata grid, ForceRestoreFocusedRow is set only
                                        // while focus is taken back, so the grid returns to the
                                        // row that was focused.
                                        grid.ForceRestoreFocusedRow = true;
                                        _ = element.Focus();
                                    }
                                    finally
                                    {
                                        grid.ForceRestoreFocusedRow = false;
                                    }
                                }
                                else
                                {
                                    _ = element.Focus();
                                }
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // error on focus - prevent focus exceptions
                }
                finally
                {
                    this.AutoPopupAllowed = true;
                }
            }
        }

        public ControlParams ControlParams { get; set; }

        /// <summary>
        /// A non-null value different from the stored reference is cloned, and the handlers are
        /// subscribed on the clone. A null value drops the stored manager.
        /// </summary>
        public EventPubSubManager SignalManager
        {
            get { return this.signalManager; }
            set
            {
                if (value != null)
                {
                    if (this.signalManager != value)
                    {
                        this.signalManager = value.Clone();
                        this.SubscribeSignals();
                    }
                }
                else
                {
                    this.signalManager = null;
                }
            }
        }

        /// <summary>
        /// Virtual, so derived controls can add subscriptions. Both handlers here work on focus
        /// state: ReloadingData clears it, and StickyFocusChanged ends sticky focus.
        /// </summary>
        protected virtual void SubscribeSignals()
        {
            this.SignalManager.Subscribe<ReloadingData>(this.OnReloadingData);
            this.SignalManager.Subscribe<StickyFocusChanged>(this.OnStickyFocusChanged);
        }

        /// <summary>
        /// Marks the instance dirty so it is no longer reused from the pool, then tells the root
        /// item the display settings changed.
        /// </summary>
        void DisplaySettingsChanged()
        {
            SetDirty();
            this.ViewModel?.RootItem?.DisplaySettingsChanged();
        }
        void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            DisplaySettingsChanged();
        }

        void SystemEvents_PaletteChanged(object sender, EventArgs e)
        {
            DisplaySettingsChanged();
        }

        /// <summary>
        /// Every preference change counts, whatever its category.
        /// </summary>
        void SystemEvents_UserPreferenceChanging(object sender, UserPreferenceChangingEventArgs e)
        {
            DisplaySettingsChanged();
        }

        EventPubSubManager signalManager = null;

        /// <summary>
        /// Public and one-way: after this call CanUseInstanceInCacheMode stays false for the
        /// lifetime of the instance.
        /// </summary>
        public void SetDirty()
        {
            this.canUseInstanceInCacheMode = false;
        }
    }
}
