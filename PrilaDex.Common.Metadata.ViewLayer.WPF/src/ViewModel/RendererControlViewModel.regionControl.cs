/*
 * Keeps the renderer view model's UI metadata, focus, resource locks, loaded data, user settings
 * and permissions in step with the backing services. UpdateUIMetadata sends the current metadata
 * string and data to the UI metadata service and, when a different string comes back, reassigns
 * it, rebuilds the UI items and moves focus. A reload saves settings, resolves the settings key
 * and loads data on a worker task, then applies settings and visual state on the UI task
 * scheduler. PrepeareToRevert saves settings, releases locks and resets data to the cache's
 * initial state before the control is parked. User settings are cached per settings key and
 * written to the data operations service only when they change, and data operations are cached per
 * XPath under a lock.
 */
using DevExpress.Xpf.Grid;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.Context;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Links.Args;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.Infrastructure;
using PrilaDex.Common.Interfaces.Presentation.Exceptions;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.Attributes.Scripting;
using PrilaDex.Common.Metadata.API.Context;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Permissions;
using PrilaDex.Common.Metadata.API.Scripting;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.API.Tools;
using PrilaDex.Common.Metadata.API.UI;
using PrilaDex.Common.Metadata.ApplicationLayer;
using PrilaDex.Common.Metadata.ApplicationLayer.Helpers;
using PrilaDex.Common.Metadata.ApplicationLayer.Server;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Providers;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Presentation;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Extensions;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Platform.Scripting.CodeEditor;
using PrilaDex.Common.Platform.Scripting.CodeEditor.Attributes;
using PrilaDex.Common.Platform.Scripting.CodeEditor.Interfaces;
using PrilaDex.Common.Platform.Scripting.CodeIntellisense;
using PrilaDex.Common.Wpf.ViewModel;
using ICSharpCode.NRefactory;
using Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Controls.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class RendererControlViewModel
    {
        #region IMetadataViewModel implementation

        /// <summary>
        /// Returns null when the view model is disposed or when no UI metadata service exists for
        /// the loaded XPath. The call counter is incremented in both the found and not-found
        /// service cases.
        /// </summary>
        private UIOperationResult UpdateUIMetadata(
            string operationName, Dictionary<string, object> operationParams, bool updateUIItems = true, string changedFieldName = null, bool setFocus = true)
        {
            using (new PerformanceMeterMAScope(nameof(UpdateUIMetadata), operationName, changedFieldName, loadedDataXPath))
            {
                if (IsDisposed)
                    return null;
                // Writes into the caller's dictionary, which must therefore be non-null and
                // mutable.
                operationParams["LastOperationResult"] = lastOperationResult;
                XPath edittedXPath = loadedDataXPath;
                string xUiMetadatStr = uiMetadata_.Str;
                var args = new ExecuteUIOperationArgs(edittedXPath, operationName, changedFieldName, loadedData, xUiMetadatStr, operationParams);
                UIOperationResult result = GetUIMetadataService(edittedXPath)?.GetUIMetadata(args);
                callsCounterOf_UpdateUIMetadata++;
                if (result != null)
                {
                    // Only a non-null string that differs from the one sent triggers reassignment.
                    // An identical string skips the UI item rebuild, but focus handling below
                    // still runs.
                    if (result.UIMetadata != null && !string.Equals(result.UIMetadata, xUiMetadatStr))
                    {
                        uiMetadata_.Assign(result.UIMetadata);

                        // restore focused item only if it wasn't set inside operation
                        XPath currentlyFocusedUiItemXPath = RemoveFocusedFromUIMetadata();
                        // When the operation named no focused item, the XPath returned by
                        // RemoveFocusedFromUIMetadata becomes the one to focus.
                        if (XPath.IsNullOrEmpty(result.FocusedUiItemXPath))
                            result.FocusedUiItemXPath = currentlyFocusedUiItemXPath;

                        // With updateUIItems false, the metadata string is replaced but the UI
                        // items are not rebuilt here.
                        if (updateUIItems)
                            UpdateUIItemsWithUIMetadata();
                    }
                    // Focus can move even when the metadata is unchanged, unless setFocus is false
                    // or sticky focus is held.
                    if (setFocus && !StickyFocusMode)
                    {
                        if (!XPath.IsNullOrEmpty(result?.FocusedUiItemXPath))
                        {
                            FocusItem(result.FocusedUiItemXPath);
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Flag specifying whether focus is allowed to change through functions like FocusItem
        /// </summary>
        public bool StickyFocusMode
        {
            // Sticky focus is a counter, so holders can nest. Each true increments it, each false
            // decrements it, and it reads true while the count is above zero. For example, true,
            // true, false leaves a count of 1, which is still sticky.
            get { return stickyFocus_ > 0; }
            set
            {
                bool lockS;
                if (value)
                    lockS = Interlocked.Increment(ref stickyFocus_) == 1;
                else
                    lockS = Interlocked.Decrement(ref stickyFocus_) == 0;

                // StickyFocusChanged is published only on the transitions from 0 to 1 and from 1
                // to 0. Nested holders therefore produce one event when the first lock is taken
                // and one when the last is released.
                if (lockS)
                    SignalManager?.Publish<StickyFocusChanged>(new StickyFocusChanged(value), EventPubSubScope.Global);
            }
        }

        /// <summary>
        /// Acts only while sticky focus is held. A Lock of false decrements the counter once, and a
        /// Lock of true increments it again.
        /// </summary>
        private void OnStickyFocusLock(PrilaDex.Common.Metadata.API.Events.LockStickyFocus stickyFocus)
        {
            if (this.StickyFocusMode)
                this.StickyFocusMode = stickyFocus.Lock;
        }

        /// <param name="forceFire">
        ///     Double editor related fix.    
        ///     There is a bug in DevExpress editors: if validation message is presented for editor, the message is rendered below the editor
        ///     and the editor's height is changed to let display the message. The popup has the same width as the editor, so it extends
        ///     even on the area where edtor icon is rendered (and it covers the icon).
        ///     Normally the DevExpress editor takes care of making enough place to render the popup on the screen and prevent it
        ///     from being splitted into the primary and secondary monitors boundaries. The bug is that the clearing the message doesn't
        ///     restore the editors size (height). But we can set the force flag to add the message to the editor and remove it
        ///     so that the size is adjustet. The message popup is fired twice then, but normally it would be the case anyway - 
        ///     due to other two phace layout process phase. And the second time the editor's height size is back to normal, so the
        ///     popup is displayed on the primary monitor.
        /// </param>
        private void ClearValidationMessages(UIItem uiItem = null, bool forceFire = false)
        {
            // A null argument means the whole tree from RootItem; if RootItem is also null,
            // nothing happens.
            if (uiItem == null)
                uiItem = RootItem;
            if (uiItem != null)
            {
                // The forceFire value passed in is replaced here. Messages are fired again only
                // when the item had a non-default validation status before clearing.
                forceFire = uiItem.ValidationStatus != default;
                uiItem.ClearValidationMessages(false);
                if (forceFire)
                    uiItem.FireAllValidationMessages(true);
            }
        }

        /// <summary>
        /// It clears all: data, UI items, locks
        /// </summary>
        protected void ClearAll()
        {
            // Locks are released while loadedDataXPath is still set, because the Unlock operation
            // is built from it. ClearData then nulls that path, and UI items are cleared last.
            ClearUpdateDispatcher();
            ClearLocks();
            ClearData();
            ClearUIItems();
        }

        /// <summary>
        /// Sends one "Unlock" operation carrying a snapshot copy of every locked resource under
        /// "#ResourcesToUnlock", then empties LockedResources. With no locks, nothing is sent.
        /// </summary>
        protected void ClearLocks()
        {
            if (LockedResources.Any())
            {
                List<string> res = LockedResources.ToList();
                Dictionary<string, object> operationParams = GetOperationParams("Unlock",
                    new Dictionary<string, object> { { "#ResourcesToUnlock", res } });
                ExecuteOperationArgs args = new ExecuteOperationArgs(loadedDataXPath, "Unlock", null, operationParams);
                ExecuteOperation(args);
                LockedResources.Clear();
            }
        }

        protected void ClearData()
        {
            // Notifications are unregistered only when data was loaded. The state below is reset
            // unconditionally.
            if (loadedDataXPath != null)
            {
                //removing registration from dataNotificationsService
                dataNotificationsService.UnregisterFromDataNotifications(new string[] { LoadedDataName }, OnDataChangeNotification);
                dataNotificationsService.UnregisterFromDataNotifications(new string[]
                {
                    "WorkParameter",
                    "ClasificationDefinition"
                }, OnDefinitionChangeNotification);
            }
            loadedDataXPath = null;
            loadedData = null;
            originalLoadedData_.Clear();
            storedData_.Clear();
            xUIMetadata = null;
            loadedDataMetadata = null;
            cachedOperations.Clear();
            calculatingConditionsManagers.Clear();
        }

        protected void ClearUIItems()
        {
            // UI items are disposed before the collection is emptied. Any exception is passed to
            // HandleException instead of propagating.
            try
            {
                DisposeUIItems();
                UIItems.SuppressNotifications = true;
                UIItems.Clear();
                UIItems.SuppressNotifications = false;
                // clear all cached context menu items to asure all old UIItems are removed
                contextMenuItemsAll?.Clear();
                contextMenuItems = null;
                KeyboardShortsuts?.Clear();
            }
            catch (Exception ex)
            {
                HandleException(ex, true);
            }
        }


        /// <summary>
        /// Reads RootItem.SettingsKeyName directly. Callers reach it only after checking
        /// RootItem?.UseUserSettings.
        /// </summary>
        private string SettingsCacheKey => "FormUserSettings_" + this.RootItem.SettingsKeyName;
        private IEnumerable<IUserSettingsSubscriber> GetUserSettingsItems()
        {
            // The form state dictionary manager is added to the UI item subscribers, so its state
            // is saved and restored together with theirs.
            var items = UIItems.GetAllUIItemsOfType<IUserSettingsSubscriber>(true, true);
            items.Add(_formStateDictionaryManager);
            return items;
        }

        /// <summary>
        /// Skips the service write when the cache already holds an equal value. Otherwise it
        /// updates the cache first, then stores the value under the module code, the settings key
        /// name and the "Ustawienia kontrolek" section.
        /// </summary>
        private void SetUserSettings(FormUserSettings val)
        {
            var key = SettingsCacheKey;
            if(_formCache.TryGetCacheValue<FormUserSettings>(key, out var cachedSettings) && val.Equals(cachedSettings))
                return;

            _formCache.AddCacheValue<FormUserSettings>(SettingsCacheKey, val);

            GetDataOperationsService(loadedDataXPath).UpdateUserSettings<FormUserSettings>(applicationInfo.ModuleCode,
                this.RootItem.SettingsKeyName, "Ustawienia kontrolek", val);
        }

        /// <summary>
        /// Saves certain user settings. Settings are saved for prefered UIItems (UIItems with UseUserSettings set to true).
        /// All related UIItems should implement IUserSettingsSubscriber interface,
        /// When user settings are saved, 'SaveUserSettings' method is invoked on each UIItem
        /// </summary>
        public void SaveUserSettings()
        {
            using (new PerformanceMeterMAScope(nameof(SaveUserSettings), loadedDataXPath))
            {
                // Every exception is swallowed, so callers never learn that a save failed.
                try
                {
                    // Once PrepeareToRevert has parked the control, nothing is saved until
                    // ReloadContentAsync clears the flag. PrepeareToRevert therefore calls this
                    // before setting it.
                    if (isControlInCache)
                        return;
                    if (this.RootItem?.UseUserSettings ?? false)
                    {
                        FormUserSettings val = new FormUserSettings();
                        // Subscribers returning null contribute nothing. Each other subscriber's
                        // settings are stored under its UserSettingsSubscriberName.
                        GetUserSettingsItems().Where(x => x.UseUserSettings).ToList().ForEach(x =>
                        {
                            var uiItemSettings = x.GetUserSettings();
                            if (uiItemSettings != null)
                            {
                                val.SetProps(x.UserSettingsSubscriberName, uiItemSettings);
                            }
                        });

                        SetUserSettings(val);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Set the settings key.
        /// </summary>
        /// <param name="applyUserSettings">Also apply user settings</param>
        /// <returns>True if setting key was changed, false otherwise</returns>
        protected bool SetSettingsKey(bool applyUserSettings = true)
        {
            // Raising the SettingsKeyName attribute modification may change
            // RootItem.SettingsKeyName. Settings are then restored for the resulting key and
            // applied only on request. For example, a key that stays "A" returns false.
            string previousSettingsKeyName = this.RootItem?.SettingsKeyName;
            AttributeModificationManager?.Raise("SettingsKeyName", null);
            RestoreUserSettings();
            if (applyUserSettings)
                ApplyUserSettings();
            return !string.Equals(previousSettingsKeyName, this.RootItem?.SettingsKeyName);
        }

        protected void ApplyUserSettings()
        {
            // Runs directly on the UI thread, or marshals with the blocking Dispatcher.Invoke, so
            // the caller waits until settings are applied.
            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                ApplyUserSettings_Implementation();
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() => ApplyUserSettings_Implementation());
            }
        }

        protected void ApplyUserSettings_Implementation()
        {
            GetUserSettingsItems().Where(x => x.UseUserSettings)
                .ForEach(x =>
                {
                    x.ApplyUserSettings();
                });
        }

        protected void RestoreUserSettings()
        {
            // Uses the same marshalling as ApplyUserSettings. InternalReloadContentAsync reaches
            // this from a thread-pool task, so that path blocks on the dispatcher.
            if (System.Windows.Application.Current.Dispatcher.CheckAccess())
            {
                RestoreUserSettings_Implementation();
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() => RestoreUserSettings_Implementation());
            }
        }

        private FormUserSettings GetUserSettings()
        {
            var key = SettingsCacheKey;
            // On a cache miss, the value is read from the data operations service and cached as
            // returned.
            if (!_formCache.TryGetCacheValue<FormUserSettings>(key, out var settings))
            {
                settings = GetDataOperationsService(loadedDataXPath).ReadUserSettings<FormUserSettings>(applicationInfo.ModuleCode, this.RootItem.SettingsKeyName, "Ustawienia kontrolek");
                _formCache.AddCacheValue<FormUserSettings>(key, settings);
            }

            return settings;
        }

        protected void RestoreUserSettings_Implementation()
        {
            using (new PerformanceMeterMAScope(nameof(RestoreUserSettings_Implementation), loadedDataXPath))
            {
                // Exceptions from the service, the operation or any subscriber are swallowed,
                // leaving settings partly applied.
                try
                {
                    if (this.RootItem?.UseUserSettings ?? false)
                    {
                        var val = GetUserSettings();
                        if (val != null)
                        {
                            // Subscribers whose name ends with the root-joined Search node path
                            // are ordered first, so search settings are set before the others.
                            var items = GetUserSettingsItems().Where(x => x.UseUserSettings).OrderByDescending(x => x.UserSettingsSubscriberName.EndsWith(XPathExtensions.JoinWithRoot(UIMetadataNodes.Search))).ToList();
                            if (items.Count > 0)
                            {
                                // Only subscribers that are UIItems are described to the
                                // operation, each by name, subscriber key and XPath.
                                var selItems = items.Where(x => x is UIItem).Cast<UIItem>().Select(x => new SettingDescriptor() { Name = x.Name, Key = x.UserSettingsSubscriberName, XPath = x.XPath }).ToList();

                                //Invoke Operation
                                ExecuteOperationArgs args = new ExecuteOperationArgs(loadedDataXPath, "BeforeUserSettingsApplication", loadedData, new Dictionary<string, object> { { "SelectedItems", selItems }, { "UserSettings", val }, { "Optional", true } });
                                // "BeforeUserSettingsApplication" runs, marked Optional, with the
                                // selected items and the settings object before any subscriber
                                // receives its settings.
                                ExecuteOperation(args);
                            }
                            items.ForEach(x =>
                            {
                                // Subscribers without stored properties in the settings keep their
                                // current state.
                                if (val.HasUIItemProps(x.UserSettingsSubscriberName))
                                    x.SetUserSettings(val.GetProps(x.UserSettingsSubscriberName));
                            });
                        }
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Cache reuse is refused while a full reload is forced or while any UI item is busy.
        /// </summary>
        public bool CanUseInstanceInCacheMode => !forceFullReload && !IsAnyUIItemBusy();

        /// <summary>
        /// Loads the record with the given id for the current loadedDataXPath after storing the
        /// input parameters. On failure, this method finalizes the load with false and clears
        /// LoadingData. On success, neither is done here.
        /// </summary>
        public async Task<bool> ReloadContentAsync(int id, Dictionary<string, object> inputParams, bool editMode)
        {
            using (new PerformanceMeterMAScope("ReloadContent", loadedDataXPath))
            {
                isControlInCache = false;
                LoadingData = true;
                calculatingConditionsManagers.SetInitialState();

                //Store the input parameters in operation params
                StoreValues(inputParams, true);

                var done = await InternalReloadContentAsync(() => LoadData(loadedDataXPath, id, null), editMode);
                if (!done)
                {
                    DoFinalizeLoadingContent(false, null);
                    LoadingData = false;
                }
                return done;
            }
        }
        
        private async Task<bool> InternalReloadContentAsync(Func<object> loadDataFunc, bool editMode)
        {
            using (new PerformanceMeterMAScope(nameof(InternalReloadContentAsync), loadedDataXPath))
            {
                // Stays null if the task fails before SetSettingsKey. The publish below treats
                // null as new data.
                bool? isNewData = null;
                bool loadFailed = false;
                // Settings save, key resolution and data load run on a thread-pool task. Failures
                // are recorded in loadFailed instead of thrown, so the await below does not raise
                // them.
                var task = Task.Run(() => 
                {
                    try
                    {
                        SaveUserSettings();
                        // models Clear(), but wihout data and subscribers clearing (which prevents update in cache scenario)
                        // cache scenario can't use Clear()
                        
                        if (RootItem != null /* but not xUiMetadata, set on data load below */)
                        {
                            RootItem.ClearValidationMessages(false);

                            if (RootItem.UseUserSettings)
                                RestoreUserSettings();
                        }
                        // True when the settings key changed. This decides what
                        // PublishDataLoadedEvent receives and whether data is applied again on the
                        // UI thread.
                        isNewData = SetSettingsKey(false/*defer ApplyUserSettings() to UI thread*/);
                        
                        // Load Data dependent on SettingsKeyName
                        object ld = loadDataFunc();
                        // A null from the loader raises an error message with the data name and
                        // ends the task, leaving loadedData at its previous value.
                        if(ld == null)
                        {
                            // fail - unknown why null is returned. Throw application error 44851 (view log for more details)
                            Message.Raise(MessageType.Error, 44851.ToMessageTemplate(LoadedDataName));
                            loadFailed = true;
                            return;
                        }
                        loadedData = ld;

                        UpdateUIItemsWithNewData(loadedData);
                        PublishDataLoadedEvent(isNewData ?? true);
                        // error is checked only after data was applied and the event published. A
                        // non-null error still marks the load as failed.
                        if (error != null)
                        {
                            loadFailed = true;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        HandleException(ex);
                        loadFailed = true;
                    }
                });

                await task;
                // On failure, the condition managers end their update with all flags false, and
                // resources are released on the dispatcher before returning false.
                if (loadFailed || loadedData == null)
                {
                    calculatingConditionsManagers.EndUpdateData(false, false, false);
                    //release some resources while waiting here for the task of updating UI
                    await System.Windows.Application.Current.Dispatcher.InvokeAsync(() => {
                        OnLoadReleaseViewModelResources();
                    });
                    return false;
                }
                //update UI in UI thread
                                    
                await task.ContinueWith(t => {
                    ApplyUserSettings();
                    // apply data to UI items again - is required by trees + attributes [scripts which use DictionaryNode.Record.Name value on reload]
                    if (isControlInCache == false && isNewData != null && isNewData == false)
                        UpdateUIItemsWithNewData(loadedData);
                    //load data should also happen here as this is ui thread related
                    LoadData_Visual(editMode);

                }, uiTaskScheduler);

                // Success means the form ended up with at least one UI item. A load with no UI
                // items reports false.
                return UIItems.Any();
            }
        }

        #endregion

        #region IClosingFrame implementation
        /// <summary>
        /// True only between the two PublishRevertingFrame calls in PrepeareToRevert, and broadcast
        /// globally as RevertingFrame.
        /// </summary>
        protected bool IsRevertingFrame
        {
            get; private set;
        }

        private void PublishRevertingFrame(bool start)
        {
            this.IsRevertingFrame = start;
            SignalManager?.Publish<RevertingFrame>(new RevertingFrame(start), PrilaDex.App.Interfaces.Services.EventPubSubScope.Global);
        }

        public void EndLink()
        {
            // The client side is ended before the server side.
            Client_EndLink();
            Server_EndLink();
        }

        /// <summary>
        /// When you remove control from UI, at first this method is invoked
        /// </summary>
        public bool PrepeareToRevert()
        {
            // Settings are saved before isControlInCache is set, since SaveUserSettings returns
            // early once it is true. The finally resets the reverting flag and LoadingData even
            // when a step throws, but the exception still propagates.
            using (new PerformanceMeterMAScope(nameof(PrepeareToRevert), loadedDataXPath))
            {
                try
                {
                    PublishRevertingFrame(true);
                    ClearUpdateDispatcher();
                    SaveUserSettings();
                    RootItem?.ClearValidationMessages(false);
                    // Runs while loadedDataXPath is still set, because the Unlock operation needs
                    // it.
                    ClearLocks();
                    isControlInCache = true;
                    LoadingData = true;

                    // we don't want any updates from UIItems when settings key is changed
                    loadedData = xmlCreationService.GetCacheInitialData(loadedDataXPath, loadedData);

                    // The cache's initial data replaces the loaded record and is pushed to the UI
                    // items before SetSettingsKey resolves the key and applies settings against
                    // it.
                    UpdateUIItemsWithNewData(loadedData);
                    SetSettingsKey();
                    // Clears messages through the whole tree from RootItem.
                    ClearValidationMessages(null, true);
                    ClearDataInUIItems();
                    IsEditMode = false;
                    UpdateHeaderAndHelpTopic();
                    // end link
                    EndLink();
                    MemoryCleanupHelper.Collect(false);

                    return true;
                }
                finally
                {
                    PublishRevertingFrame(false);
                    LoadingData = false;
                }
            }
        }
        #endregion

        protected async Task LoadPermissionsAsync(API.Metadata.DataMetadata metadata, string xmlUIMetadata)
        {
            // Runs inside the form session and stores the result in permisionsData. Ids from data
            // metadata and from UI metadata expressions are merged and deduplicated before one
            // request is made.
            await RunInFormSession(() =>
            {
                List<string> perms = GetDataMetadataPermissions(metadata);
                List<string> permsInExpr = GetExpressionPermissions(xmlUIMetadata);
                if (permsInExpr != null)
                    perms.AddRange(permsInExpr);
                perms = perms.Distinct().ToList();
                permisionsData = permissionsService.GetPermissionsData(perms);
            });
        }

        private List<string> GetDataMetadataPermissions(API.Metadata.DataMetadata metadata)
        {
            List<string> res = new List<string>();

            // The first pass takes the explicit PermissionId of modifiable nodes. The second pass
            // scans rule expressions for $Permission calls.
            var metadataItems = metadata.GetAsFlatList(m => !string.IsNullOrEmpty(m.Modifiable?.PermissionId));
            foreach (API.Metadata.DataMetadata m in metadataItems)
                res.Add(m.Modifiable.PermissionId);

            // A node with a single Rule is judged only by that rule's expression. Its Rules list
            // is consulted only when Rule is null.
            var metadataItems2 = metadata.GetAsFlatList(m => m.Modifiable != null
                                                             && (m.Modifiable.Rule != null
                                                                 ? !string.IsNullOrEmpty(m.Modifiable.Rule.Expression)
                                                                 : (m.Modifiable.Rules?.Any(r => !string.IsNullOrEmpty(r.Expression)) ?? false)));
            foreach (API.Metadata.DataMetadata m in metadataItems2)
            {
                var singleRuleExp = m.Modifiable?.Rule?.Expression;
                if (!string.IsNullOrEmpty(singleRuleExp))
                {
                    List<string> perms = GetExpressionPermissions(singleRuleExp);
                    if (perms != null)
                        res.AddRange(perms);
                }
                else
                {
                    var rules = m.Modifiable?.Rules;
                    if (rules != null)
                    {
                        foreach (var r in rules.Where(r => !string.IsNullOrEmpty(r.Expression)))
                        {
                            List<string> perms = GetExpressionPermissions(r.Expression);
                            if (perms != null)
                                res.AddRange(perms);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Captures the text between "$Permission('" and "')", and the capture stops before the
        /// first ")". For example, "$Permission('A.B') || $Permission('C')" yields "A.B" and "C".
        /// </summary>
        private string PermsPattern => @"\$Permission[(]'(?<permId>([^)]+))'[)]";
        private List<string> GetExpressionPermissions(string txt)
        {
            // Returns null rather than an empty list when nothing matches, so callers check for
            // null. Blank ids are skipped, and each id passes through TranslateEscapeSequence.
            List<string> res = null;
            var regex = new System.Text.RegularExpressions.Regex(PermsPattern);
            var gotMatches = regex.Matches(txt);

            foreach (System.Text.RegularExpressions.Match m in gotMatches)
            {
                var permId = m.Groups["permId"]?.Value;
                if (!string.IsNullOrWhiteSpace(permId))
                {
                    if (res == null)
                        res = new List<string>();
                    res.Add(ODataParseHelper.TranslateEscapeSequence(permId));
                }
            }
             
            return res;
        }

        public List<System.Windows.Input.KeyGesture> SpecialKeyGestures { get; set; }

        private void FillDataOperationsCache()
        {
            // Warms the per-XPath operations cache for each complex UI item.
            var complexUIItems = UIItems.GetAllComplexUIItems();
            foreach (ComplexUIItem cItem in complexUIItems)
            {
                GetDataOperations(cItem.XPath);
            }
        }

        /// <summary>
        /// An empty XPath yields a fresh empty list that is not cached. A miss calls GetOperations
        /// under the lock, so concurrent callers wait and each XPath is fetched once until
        /// ClearData empties the cache. A null result is cached as well.
        /// </summary>
        private IList<DataOperation> GetDataOperations(string dataXPath)
        {
            if (!string.IsNullOrEmpty(dataXPath))
            {
                lock (cachedOperationsLock)
                {
                    if (!cachedOperations.TryGetValue(dataXPath, out IList<DataOperation> cOperations))
                    {
                        cOperations = GetOperations(dataXPath);
                        cachedOperations.Add(dataXPath, cOperations);
                    }
                    return cOperations;
                }
            }
            return new List<DataOperation>();
        }

        protected DataOperation GetDataOperation(string dataXPath, string operationName)
        {
            if (string.IsNullOrEmpty(dataXPath) || string.IsNullOrEmpty(operationName))
                return null;

            IList<DataOperation> cOperations = GetDataOperations(dataXPath);
            if (cOperations == null)
                return null;

            // Operation names are compared case-sensitively, and the first match wins.
            return cOperations.FirstOrDefault(o => string.Equals(o.OperationName, operationName));
        }

        public virtual bool IsDataOperationAvailable(string dataXPath, string operationName)
        {
            // Repeats the empty-argument check that GetDataOperation also makes, returning false
            // for an empty XPath or name.
            return !(string.IsNullOrEmpty(dataXPath) || string.IsNullOrEmpty(operationName))
                    && GetDataOperation(dataXPath, operationName) != null;
        }

        public virtual ObservableCollection<ICommandPlugin> Commands
        {
            get
            {
                return RootItem?.Commands;
            }
        }
                
        protected ObservableCollection<ButtonItem> ButtonItems
        {
            get
            {
                return RootItem?.ButtonItems;
            }
        }

        public virtual IEnumerable<ButtonItem> ButtonItemsAll
        {
            get
            {
                var buttonItems = ButtonItems;
                // Yields the top-level buttons followed by the children of each MultiButtonItem,
                // one level deep, so a multi-button appears itself and through its children. The
                // result is null when RootItem is null.
                return buttonItems?.Concat(ButtonItems.OfType<MultiButtonItem>().SelectMany(x => x.ButtonItems));
            }
        }

        public virtual List<CardIndexMenuOperation> ContextMenuItemsAll
        {
            get
            {
                // Returns a new list, so callers cannot alter the stored collection.
                var items = new List<CardIndexMenuOperation>();
                items.AddRange(contextMenuItemsAll);
                return items;
            }
        }

        public virtual List<CardIndexMenuOperation> ContextMenuItems
        {
            get
            {
                // Each call refreshes CanExecute on DelegateCommand<CardIndexCommandParam>
                // commands. The list is empty before PrepereVisibleContextMenuItems runs and after
                // ClearUIItems.
                var itemsToReturn = new List<CardIndexMenuOperation>();

                if (contextMenuItems != null)
                {
                    foreach (var cmi in contextMenuItems)
                    {
                        (cmi.Command as DelegateCommand<CardIndexCommandParam>)?.RaiseCanExecuteChanged();
                        itemsToReturn.Add(cmi);
                    }
                }

                return itemsToReturn;
            }
        }

        /// <summary>
        /// Rebuilds the visible menu on each call. Items without an ExtraObject are always kept.
        /// </summary>
        public void PrepereVisibleContextMenuItems()
        {
            contextMenuItems = new List<CardIndexMenuOperation>();
            if (IsMouseOverUIItem == null)
            {
                // popup is not associated with any UIItem (e.g. it is command list popup) - allow all items
                contextMenuItems.AddRange(contextMenuItemsAll);
            }
            else
            {
                // The predicate runs once per distinct ExtraObject and its result is reused, so
                // five items sharing one object cost a single call.
                Dictionary<object, bool> checkedExtraObjects = new Dictionary<object, bool>();
                foreach (var it in contextMenuItemsAll)
                {
                    if (it.ExtraObject != null)
                    {
                        if (!checkedExtraObjects.ContainsKey(it.ExtraObject))
                            checkedExtraObjects[it.ExtraObject] = IsMouseOverUIItem(it.ExtraObject);

                        if (checkedExtraObjects[it.ExtraObject])
                            contextMenuItems.Add(it);
                    }
                    else
                        contextMenuItems.Add(it);
                }
            }
        }
    }
}
