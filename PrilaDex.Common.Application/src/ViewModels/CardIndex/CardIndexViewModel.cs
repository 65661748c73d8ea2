/*
 * Drives a card index screen: it wraps a queryable data source, places plugins into a sidebar list
 * and single top and bottom slots, and passes data-change notifications on to the view. The
 * constructor wires everything in a fixed order: it creates the helper that subscribes to table
 * updates, hooks the source events, creates the signal manager and only then hands that manager to
 * every plugin. Changes arrive from source events, table-update subscriptions and sidebar filter
 * signals, and go out through the QueryableDataChanged and BasUpdateDataChanged delegates and
 * through published events. Key presses map to commands through reflection over command plugins,
 * with the context menu as a fallback. OnLoaded publishes a request to restore user settings,
 * ClosingFrame publishes a request to store them, and Dispose tears down plugins, source and
 * subscriptions and then nulls the references.
 */
using DevExpress.Office.Utils;
using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Application.Events;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Attributes;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Wpf.ViewModel;
using Lorvomex.Common.Defs;
using static Lorvomex.Common.StructTree.Struct.FClasifications;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrilaDex.Common.Application.ViewModels.CardIndex
{
    /// <summary>
    /// Acts as the open-parameter source, the column search settings and the filter context for one
    /// card index, and reacts when its frame closes.
    /// </summary>
    public class CardIndexViewModel : ViewModelBase, ICardIndexOpenParamSource, ICardIndexColumnsSearchSettings, ICardIndexFilterContext,
        IClosingFrame
    {
        #region readonly Services

        private readonly ICommonLayoutSettingsService commonLayoutSettingsService;
        /// <summary>
        /// Built once in the constructor from the operations register and the header; FindCommand
        /// and ContextMenuItems both read its items.
        /// </summary>
        private readonly CardIndexContextMenu cardIndexContextMenu;
        private readonly ICardIndexMenuOperationsRegister cardIndexMenuOperationsRegister;
        private readonly ICardIndexFeaturesSwitch featuresSwitch;
        /// <summary>
        /// Stays null when the shorter constructor is used.
        /// </summary>
        public readonly IPrintContextDataSource printContextDataSource;
        /// <summary>
        /// Null when the caller passes no column settings plugins, since the parameter defaults to
        /// null.
        /// </summary>
        public readonly IColumnSettingsPlugin[] columnsSettingsPlugins;


        /// <summary>
        /// Optional injection, so this can stay null; IsSearchFilterVisible then treats the search
        /// filter as unavailable.
        /// </summary>
        [Unity.OptionalDependency]
        public ISearchColumnFilter searchColumnFilter;

        #endregion
        /// <summary>
        /// Forwards to the full constructor with a null print context data source.
        /// </summary>
        public CardIndexViewModel(ICardIndexQueryableSource source, ICommandPlugin[] commands, ICardIndexPlugin[] plugins,
            ICommonLayoutSettingsService commonLayoutSettingsService, IBasUpdateSubscription basUpdateSubscription,
            string headerInfo, string basUpdateTableName, ICardIndexMenuOperationsRegister cardIndexMenuOperationsRegister, IEventAggregator eventAggregator,
            IApplicationInfo applicationInfo, ICardIndexFeaturesSwitch featuresSwitch, string keyExpression = null, IColumnSettingsPlugin[] columnsSettingsPlugins = null)
            : this(source, commands, plugins, commonLayoutSettingsService, basUpdateSubscription, headerInfo, basUpdateTableName, cardIndexMenuOperationsRegister,
                  eventAggregator, applicationInfo, featuresSwitch, null, keyExpression, columnsSettingsPlugins)
        {

        }

        /// <summary>
        /// Starts empty, and SetParams replaces it only when it receives a non-null dictionary.
        /// </summary>
        public IDictionary<string, object> OpenParams { get; private set; } = new Dictionary<string, object>();
        /// <summary>
        /// Starts collapsed; the IsSearchFilterVisible getter can only switch it to Visible, and
        /// nothing in this class switches it back.
        /// </summary>
        protected Visibility isSearchFilterVisible = Visibility.Collapsed;
        private decimal pushLinkCount = 1;

        /// <summary>
        /// Null plugins or commands arrays make the List copies below throw. A copy is taken so
        /// later changes to the caller's arrays do not reach this view model.
        /// </summary>
        public CardIndexViewModel(ICardIndexQueryableSource source, ICommandPlugin[] commands, ICardIndexPlugin[] plugins,
            ICommonLayoutSettingsService commonLayoutSettingsService, IBasUpdateSubscription basUpdateSubscription,
            string headerInfo, string basUpdateTableName, ICardIndexMenuOperationsRegister cardIndexMenuOperationsRegister, IEventAggregator eventAggregator,
            IApplicationInfo applicationInfo, ICardIndexFeaturesSwitch featuresSwitch, 
            IPrintContextDataSource printContextDataSource, string keyExpression = null, IColumnSettingsPlugin[] columnsSettingsPlugins = null)
        {

            Source = source;
            Plugins = new List<ICardIndexPlugin>(plugins);

            commands_ = new List<ICommandPlugin>(commands);
            this.commonLayoutSettingsService = commonLayoutSettingsService;

            this.headerInfo = headerInfo;
            ApplicationInfo = applicationInfo;
            this.cardIndexMenuOperationsRegister = cardIndexMenuOperationsRegister;
            this.featuresSwitch = featuresSwitch;
            this.printContextDataSource = printContextDataSource;
            this.columnsSettingsPlugins = columnsSettingsPlugins;

            cardIndexContextMenu = new CardIndexContextMenu(cardIndexMenuOperationsRegister, headerInfo, "ContextMenu");

            BasUpdateTableName = basUpdateTableName;
            // BasUpdate has to exist before SubscribeBasUpdate on the next line, which calls into
            // it; the default subscription sends updates for this table to OnDataTableBasUpdate.
            BasUpdate = new PrilaDex.App.Interfaces.BasUpdate.BasUpdateHelper(basUpdateSubscription);
            SubscribeBasUpdate(basUpdateTableName);

            // Both handlers are detached again in UnregisterEventHandlers.
            source.DataChanged += QueryableSource_DataChanged;
            source.QueryChanged += Source_QueryChanged;

            // Runs before the plugin loop below, which hands SignalManager to each plugin.
            CreateMasterSignalManager(eventAggregator);

            // A plugin that does not implement ICardIndexPluginVisibility counts as visible. For
            // example, sidebar plugins A (SortIndex 2), B (hidden) and C (SortIndex 1) give
            // SideBars = [C, A].
            SideBars = new ObservableCollection<ICardIndexPlugin>(Plugins.Where(x => x.Placement == PluginPlacement.Sidebar && (((x) as ICardIndexPluginVisibility)?.IsVisible ?? true)).OrderBy(x => x.SortIndex));
            // Only the first visible plugin with Top placement, and likewise Bottom, gets the
            // slot; any others with that placement are not shown, though they still get the signal
            // manager and tag below.
            TopPlugin = Plugins.FirstOrDefault(x => x.Placement == PluginPlacement.Top && (((x) as ICardIndexPluginVisibility)?.IsVisible ?? true));
            BottomPlugin = Plugins.FirstOrDefault(x => x.Placement == PluginPlacement.Bottom && (((x) as ICardIndexPluginVisibility)?.IsVisible ?? true));

            // The table name doubles as the drag-and-drop tag shared by all plugins.
            DragDropTag = basUpdateTableName;
            foreach (var plugin in Plugins)
            {
                plugin.SignalManager = SignalManager;
                plugin.DragDropTag = DragDropTag;
            }

            KeyExpression = keyExpression;
            // Starts with Ctrl+Enter as the single special gesture.
            SpecialKeyGestures = new List<KeyGesture> { new KeyGesture(Key.Return, ModifierKeys.Control) };


        }

        /// <summary>
        /// Adds the sidebar filter subscription on top of whatever the base class subscribes.
        /// </summary>
        protected override void SubscribeSignals()
        {
            base.SubscribeSignals();

            SignalManager.Subscribe<SideBarFilterChangedEvent>(SideBar_FilterChanged);
        }

        private ICommand onLoadedCommand;
        public ICommand OnLoadedCommand
        {
            // Created on first access and reused afterwards.
            get { return onLoadedCommand ?? (onLoadedCommand = new Prism.Commands.DelegateCommand(OnLoaded)); }
        }

        protected virtual void OnLoaded()
        {
            // Any exception from publishing is swallowed, so a failed settings restore does not
            // stop the view from loading.
            try
            {
                //Publikacja, subskrybentem jest Brick Grid Client
                SignalManager.Publish<RestoreUserSettingsEvent>(new RestoreUserSettingsEvent(this));

            }
            catch (Exception)
            {
            }
        }

        public ObservableCollection<ICardIndexPlugin> SideBars { get; set; }
        public ICardIndexPlugin TopPlugin { get; private set; }
        public ICardIndexPlugin BottomPlugin { get; private set; }
        /// <summary>
        /// Only SideBar_FilterChanged sets this, and every set raises a change notification.
        /// </summary>
        public string ActiveFilterString
        {
            get
            {
                return _activeFilterString;
            }
            private set
            {
                _activeFilterString = value;
                OnPropertyChanged("ActiveFilterString");
            }
        }
        private string _activeFilterString;

        /// <summary>
        /// Walks the sidebars in display order and stops at the first one whose SetDefaultValue
        /// returns true, so at most one sidebar applies its default.
        /// </summary>
        public void SetDefaultFilter()
        {
            if (SideBars != null)
            {
                foreach (var sb in SideBars)
                {
                    if (sb.SetDefaultValue())
                        return;
                }
            }
        }

        /// <summary>
        /// Publishes the current ActiveFilterString again without changing it.
        /// </summary>
        public void RefreshFilterContext()
        {
            //Publikacja, subskrybentem jest Filter Context
            SignalManager?.Publish<BeforeFilterChangedEvent>(new BeforeFilterChangedEvent(this, ActiveFilterString));
        }

        private void SideBar_FilterChanged(SideBarFilterChangedEvent obj)
        {
            //Publikacja, subskrybentem jest Filter Context
            SignalManager?.Publish<BeforeFilterChangedEvent>(new BeforeFilterChangedEvent(this, obj.Text));
            // Stored after publishing, so while subscribers handle the event ActiveFilterString
            // still holds the previous text.
            ActiveFilterString = obj.Text;
        }

        /// <summary>
        /// Blanks the filter on every plugin, including those not placed in any slot.
        /// </summary>
        public void ClearAllFilters()
        {
            if (Plugins != null)
            {
                foreach (var p in Plugins)
                {
                    p.ActiveFilter = string.Empty;
                }
            }
        }

        private void NotifyCardIndexFilterChanged()
        {
            if (Plugins != null)
            {
                foreach (var p in Plugins)
                {
                    p.CardIndexFilterChanged();
                }
            }
        }

        /// <summary>
        /// Plugins are told about the change first. A null or empty filter then clears every
        /// plugin's own filter, and the string is passed on to the source in every case. Calls
        /// during disposal are ignored.
        /// </summary>
        public virtual void OnFilterStringChanged(string filterString)
        {
            if (IsDisposing)
                return;

            NotifyCardIndexFilterChanged();

            if (string.IsNullOrEmpty(filterString))
            {
                ClearAllFilters();
            }

            if (Source != null) { Source.FilterString = filterString; }
       }

        public IBasUpdateHelper BasUpdate { get; private set; }

        /// <summary>
        /// These three overloads send matching updates to OnDataTableBasUpdate; the three taking an
        /// action send them to the caller's handler instead.
        /// </summary>
        public void SubscribeBasUpdate(string tableName)
        {
            BasUpdate.Subscribe(OnDataTableBasUpdate, tableName);
        }

        public void SubscribeBasUpdate(string tableName, OperationType change)
        {
            BasUpdate.Subscribe(OnDataTableBasUpdate, tableName, change);
        }

        public void SubscribeBasUpdate(string tableName, Predicate<BasUpdateInfoEx> filter)
        {
            BasUpdate.Subscribe(OnDataTableBasUpdate, tableName, filter);
        }

        public void SubscribeBasUpdate(Action<BasUpdateInfoEx> action, string tableName)
        {
            BasUpdate.Subscribe(action, tableName);
        }

        public void SubscribeBasUpdate(Action<BasUpdateInfoEx> action, string tableName, OperationType change)
        {
            BasUpdate.Subscribe(action, tableName, change);
        }

        public void SubscribeBasUpdate(Action<BasUpdateInfoEx> action, string tableName, Predicate<BasUpdateInfoEx> filter)
        {
            BasUpdate.Subscribe(action, tableName, filter);
        }

        /// <summary>
        /// A null dictionary keeps the previous OpenParams but is still passed to the source. A
        /// non-null one is copied, so later edits to the caller's dictionary do not change
        /// OpenParams.
        /// </summary>
        public void SetParams(IDictionary<string, object> dictParams)
        {
            if (dictParams != null)
            {
                OpenParams = new Dictionary<string, object>(dictParams);
            }
            Source.SetParams(dictParams);
        }

        /// <summary>
        /// Returns null both for a missing name and for a name stored with a null value, so callers
        /// cannot tell these apart.
        /// </summary>
        public object GetOpenParam(string name)
        {
            if (OpenParams != null)
            {
                object val = null;
                if (OpenParams.TryGetValue(name, out val))
                {
                    return val;
                }
            }

            return null;
        }

        public bool? DialogResult { get; set; }
        /// <summary>
        /// Backed by commands_, which Dispose sets to null.
        /// </summary>
        public IEnumerable<ICommandPlugin> Commands { get { return commands_; } }

        private List<ICommandPlugin> commands_;

        public List<KeyGesture> SpecialKeyGestures { get; set; }

        /// <summary>
        /// Each command plugin is read by reflection through properties named InputBindings and
        /// WrappedCommand, so a plugin without InputBindings is skipped. Only KeyBinding entries
        /// whose gesture is a KeyGesture can match, and the first command with a match wins. Its
        /// WrappedCommand is returned even when that is null.
        /// </summary>
        public ICommand FindCommand(KeyEventArgs e)
        {
            if (Commands != null)
            {
                foreach (ICommandPlugin cm in Commands)
                {
                    var inputBindings = cm.GetType().GetProperty("InputBindings")?.GetValue(cm) as IEnumerable<InputBinding>;
                    if (inputBindings != null)
                    {
                        // With Alt held, WPF reports Key.System and puts the real key in
                        // SystemKey; for Alt+F4 this gives F4.
                        Key key = e.Key == Key.System ? e.SystemKey : e.Key;
                        var keyBinding = inputBindings?.OfType<KeyBinding>().FirstOrDefault(x =>
                        {
                            var g = x.Gesture as KeyGesture;
                            return g != null && g.Key == key && g.Modifiers == e.KeyboardDevice.Modifiers;
                        });
                        if (keyBinding != null)
                        {
                            return cm.GetType().GetProperty("WrappedCommand")?.GetValue(cm) as ICommand;
                        }
                    }
                }
            }

            // Fallback when no command plugin matched. It compares e.Key directly, without the
            // Key.System substitution used above.
            var menuOp = cardIndexContextMenu.GetMenuItems()?.FirstOrDefault(x => x.HotKey != null && x.HotKey.Key == e.Key && x.HotKey.Modifiers == e.KeyboardDevice.Modifiers);

            return menuOp?.Command;
        }

        /// <summary>
        /// Builds a new list on every read: items made from command plugins come first, followed by
        /// the context menu's own items.
        /// </summary>
        public List<CardIndexMenuOperation> ContextMenuItems
        {
            get
            {
                List<CardIndexMenuOperation> ciMenuOps = new List<CardIndexMenuOperation>();
                var ciMenuCommands = ChangeICommandPluginToCardIndexMenuOperation(Commands);
                ciMenuOps.AddRange(ciMenuCommands);
                ciMenuOps.AddRange(cardIndexContextMenu.GetMenuItems());
                return ciMenuOps;
            }
        }



        /// <summary>
        /// Only commands whose IsVisibleInContextMenu property reads true are included. The
        /// reflection here calls GetValue on these properties directly, so each command type must
        /// expose IsVisibleInContextMenu as a bool, and must expose InputBindings and
        /// WrappedCommand, or this throws.
        /// </summary>
        private List<CardIndexMenuOperation> ChangeICommandPluginToCardIndexMenuOperation(IEnumerable<ICommandPlugin> commands)
        {
            List<CardIndexMenuOperation> ciMenuOps = new List<CardIndexMenuOperation>();

            foreach (ICommandPlugin cm in commands)
            {
                if ((bool)cm.GetType().GetProperty("IsVisibleInContextMenu").GetValue(cm, null))
                {
                    var ciMenuOp = new CardIndexMenuOperation();

                    ciMenuOp.HeaderInfo = cm.HeaderInfo;
                    ciMenuOp.SecondLevel = 0;
                    ciMenuOp.CardIndexMenuOperations = null;

                    var inputBindings = cm.GetType().GetProperty("InputBindings").GetValue(cm, null) as IEnumerable<InputBinding>;
                    foreach (var ib in inputBindings)
                    {
                        // The exact type check skips subclasses of KeyBinding. When several
                        // bindings match, the last one decides the shortcut text and HotKey.
                        if (ib.GetType() == typeof(KeyBinding))
                        {
                            string shortcutText = ((KeyGesture)ib.Gesture).GetDisplayStringForCulture(CultureInfo.CurrentUICulture);
                            if (!string.IsNullOrEmpty(shortcutText))
                            {
                                // For example, "Ctrl+Return" is shown as "Ctrl+Enter".
                                shortcutText = shortcutText.Replace("Return", "Enter");
                            }
                            ciMenuOp.InputGestureText = shortcutText;
                            ciMenuOp.HotKey = (KeyGesture)ib.Gesture;
                        }
                    }

                    ciMenuOp.Command = cm.GetType().GetProperty("WrappedCommand").GetValue(cm, null) as ICommand;

                    ciMenuOps.Add(ciMenuOp);
                }
            }

            return ciMenuOps;

        }



        public bool AllowNewFilterExcel => featuresSwitch.AllowNewFilterExcel;

        /// <summary>
        /// Dostęp do informacji o zawartości kolumny wyszukiwania
        /// </summary>
        public string SearchPanelParseMode
        {
            // Reads "Mixed" when nothing is stored. The setter compares with the raw stored value,
            // so setting "Mixed" over an empty value still writes it and raises the change
            // notification.
            get
            {
                return string.IsNullOrEmpty(Source.GridDescription.SearchPanelParseMode) ? "Mixed" : Source.GridDescription.SearchPanelParseMode;
            }
            set
            {
                if (Source.GridDescription.SearchPanelParseMode != value)
                {
                    Source.GridDescription.SearchPanelParseMode = value;
                    //Event PropertyChanged for SearchPanelParseMode
                    OnPropertyChanged("SearchPanelParseMode");
                }
            }
        }


        /// <summary>
        /// The source itself supplies the column definitions.
        /// </summary>
        public ICardIndexColumnsDefinition ColumnsDefinition => Source;
        /// <summary>
        /// Finds the row type as the first generic argument of the source type, or of its direct
        /// base type when the source type is not generic. Each property marked with
        /// CardIndexColumnVisibilityCheck names a validator in its first attribute argument. If
        /// that validator returns false, every column whose FieldName equals the property name is
        /// dropped; for a Price column, a false validator removes it. First throws when no
        /// validator has the given name.
        /// </summary>
        public IColumnDynamicPropertyData[] ColumnDescriptions
        {
            get
            {
                Type type = Source.GetType();
                if (!type.IsGenericType)
                {
                    type = type.BaseType;
                }
                var columnNames = type.GetGenericArguments().First().GetProperties().Where(x => x.CustomAttributes.Any(y => y.AttributeType == typeof(CardIndexColumnVisibilityCheck)));
                var columnsToDelete = new List<string>();

                foreach (var colName in columnNames)
                {
                    var attr = colName.CustomAttributes.First(x => x.AttributeType == typeof(CardIndexColumnVisibilityCheck));
                    var validatorName = (string)attr.ConstructorArguments.First().Value;
                    var fn = Validators.First(x => x.Name == validatorName);
                    if (!fn.Func())
                    {
                        columnsToDelete.Add(colName.Name);
                    }
                }

                return Source.ColumnDescriptions.Where(x => !columnsToDelete.Contains(x.FieldName)).ToArray();
            }
        }

        public ICardIndexQueryableSource Source { get; private set; }

        /// <summary>
        /// Filled by Unity property injection, and ColumnDescriptions needs it once any column
        /// carries the visibility attribute.
        /// </summary>
        [Unity.DependencyAttribute]
        public ColumnVisibilityValidator[] Validators { get; set; }

        private List<ICardIndexPlugin> Plugins { get; set; }

        private IEnumerable<int> selectedIds;

        public IEnumerable<int> SelectedIds
        {
            get { return selectedIds; }
            set
            {
                selectedIds = value;
                OnPropertyChanged("SelectedIds");
            }
        }

        /// <summary>
        /// Null when Source is null. Source_QueryChanged raises the change notification for this
        /// property.
        /// </summary>
        public IQueryable Queryable => Source?.Query;

        public IApplicationInfo ApplicationInfo { get; }
        #region CardIndex parts

        private string headerInfo;
        public string HeaderInfo => headerInfo;

        protected string titleLabel;
        /// <summary>
        /// Falls back to the header only when titleLabel is null; an empty string is shown as it
        /// is.
        /// </summary>
        public string TitleLabel => titleLabel == null ? headerInfo : titleLabel;

        /// <summary>
        /// Becomes Visible only when the grid enables the filter column and the optional search
        /// column filter accepts this description name. Once Visible, it stays Visible.
        /// </summary>
        public Visibility IsSearchFilterVisible
        {
            get
            {
                if (Source.GridDescription.FilterColumnEnabled == true)
                {
                    if (searchColumnFilter?.CanExecuteSearchColumnFilter(Source.DescriptionName) ?? false)
                    {
                        isSearchFilterVisible = Visibility.Visible;
                    }
                }
                return isSearchFilterVisible;
            }
        }

        private string keyExpression;

        /// <summary>
        /// Raises the change notification on every set, even when the value is unchanged.
        /// </summary>
        public string KeyExpression
        {
            get
            {
                return keyExpression;
            }
            set
            {
                keyExpression = value;
                OnPropertyChanged("KeyExpression");
            }
        }

        #endregion

        #region ICardIndexOpenParamSource Members

        /// <summary>
        /// Zero and negative values become 1 on both set and get; setting 0 stores 1, setting 2.5
        /// stores 2.5. A notification is raised only when the stored value changes.
        /// </summary>
        public decimal PushLinkCount
        {
            get
            {
                return pushLinkCount <= 0 ? 1 : pushLinkCount;
            }
            set
            {
                var newValue = (0 < value) ? value : 1;
                if (newValue != pushLinkCount)
                {
                    pushLinkCount = newValue;
                    OnPropertyChanged("PushLinkCount");
                }
            }
        }

        #endregion

        public string BasUpdateTableName { get; }

        private ICardIndexGrid selectionViewModel;

        /// <summary>
        /// Passes the new grid to every plugin only when it is non-null; setting null clears this
        /// field but leaves each plugin's previous reference in place.
        /// </summary>
        public ICardIndexGrid SelectionViewModel
        {
            get
            {
                return selectionViewModel;
            }
            set
            {
                selectionViewModel = value;

                if (Plugins != null && value != null)
                {
                    foreach (var plugin in Plugins) { plugin.SelectionViewModel = selectionViewModel; }
                }
                OnPropertyChanged("SelectionViewModel");
            }
        }

        public string DragDropTag { get; }

        //Event for Views
        public Action<BasUpdateInfoEx> BasUpdateDataChanged;

        /// <summary>
        /// Ignored during disposal. While PostponeNotification returns true for this table, the
        /// update is not passed to the view and is not kept here.
        /// </summary>
        public void OnDataTableBasUpdate(BasUpdateInfoEx obj)
        {
            if (IsDisposing)
                return;

            if (!BasUpdate.PostponeNotification(BasUpdateTableName))
            {
                BasUpdateDataChanged?.Invoke(obj);
            }

            
        }
        /// <summary>
        /// A public delegate field, so assigning it replaces any handler set before.
        /// </summary>
        public Action<bool> QueryableDataChanged;
        /// <summary>
        /// Uses the same disposal and postponement checks as OnDataTableBasUpdate; the flag
        /// defaults to a local change.
        /// </summary>
        public void OnQueryableDataChanged(bool localChange = true)
        {
            if (IsDisposing)
                return;

            if (!BasUpdate.PostponeNotification(BasUpdateTableName))
            {
                QueryableDataChanged?.Invoke(localChange);

            }
        }
        /// <summary>
        /// A classification change that carries record ids goes down the table-update path;
        /// anything else is reported as a local data change.
        /// </summary>
        private void QueryableSource_DataChanged(object sender, QueryableSourceDataChangedEventArgs e)
        {
            if (IsDisposing)
                return;

            var translated =TranslateClasificationChangeToBasUpdate(e);
            if (translated != null)
                OnDataTableBasUpdate(translated);
            else
                OnQueryableDataChanged(true);
        }

        /// <summary>
        /// Returns null unless the event info is a RecordsClasifiedEventArgs with a non-empty
        /// IdsList. For example, an Add carrying ids [5, 7] with no remote notification becomes an
        /// Insert with ListID [5, 7], this table's name and isLocalChange true.
        /// </summary>
        private BasUpdateInfoEx TranslateClasificationChangeToBasUpdate(QueryableSourceDataChangedEventArgs e)
        {
            if (e.Info is Lorvomex.Common.StructTree.Struct.FClasifications.RecordsClasifiedEventArgs)
            {
                var classif = e.Info as Lorvomex.Common.StructTree.Struct.FClasifications.RecordsClasifiedEventArgs;
                int recordId = 0;
                OperationType operationType = OperationType.Update;
                bool isLocal = true;
                // Prefers the record id and falls back to the classification id; when both are
                // null, recordId stays 0.
                IIdentifier id = classif.Id ?? classif.ClasificationId;
                if (id != null)
                {
                    // Only Global and Local identifiers yield an integer id; any other kind leaves
                    // recordId at 0.
                    switch (id.Kind)
                    {
                        case IdentifierKind.Global:
                        case IdentifierKind.Local:
                            {
                                recordId = id.IntId;
                            }
                            break;
                    }
                }

                // Add maps to Insert and Delete to Delete; every other change type counts as an
                // Update.
                switch (classif.ChangeType)
                {
                    case DataChangeType.Add:
                        {
                            operationType = OperationType.Insert;
                        }
                        break;
                    case DataChangeType.Delete:
                        {
                            operationType = OperationType.Delete;
                        }
                        break;
                    default:
                        {
                            operationType = OperationType.Update;
                        }
                        break;
                }

                // A change counts as remote only when it carries a remote notification, a session
                // is open and the session ids differ; otherwise it stays local.
                if (classif.RemoteNotification != null && FCommonServer.CurrentSessionOpened)
                {
                    isLocal = classif.RemoteNotification.SessionUID == FCommonServer.CurrentSession.RuntimeUID;
                }

                if (classif.IdsList != null && classif.IdsList.Count > 0)
                {
                    return new BasUpdateInfoEx(new BasUpdateInfo()
                    {
                        Id = 0,
                        TableName = BasUpdateTableName,
                        RecordId = recordId,
                        Operation = operationType,
                        TerminalId = 0,
                        isLocalChange = isLocal,
                        ListID = classif.IdsList
                    });
                }

            }
            return null;
        }

        private void Source_QueryChanged(object sender, QueryableSourceQueryChangedEventArgs e)
        {
            if (IsDisposing)
                return;

            OnPropertyChanged("Queryable");
        }

        /// <summary>
        /// Detaches everything the constructor attached. It reads Source, so Source must still be
        /// set when this runs.
        /// </summary>
        protected override void UnregisterEventHandlers()
        {
            base.UnregisterEventHandlers();

            BasUpdate?.UnSubscribe();
            Source.DataChanged -= QueryableSource_DataChanged;
            Source.QueryChanged -= Source_QueryChanged;
        }

        public override void ClosingFrame()
        {
            // Exceptions from publishing are swallowed so that base.ClosingFrame below still runs.
            try
            {
                //Publikacja, subskrybentem jest Brick Grid Client
                SignalManager.Publish<StoreUserSettingsEvent>(new StoreUserSettingsEvent(this));

            }
            catch (Exception)
            {
            }

            base.ClosingFrame();
        }

        /// <summary>
        /// Runs once, guarded by IsDisposed, and lets the base class dispose first. The disposing
        /// branch disposes only the plugins held in SideBars, TopPlugin and BottomPlugin;
        /// Plugins.Clear only empties the list. All references are nulled whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                base.Dispose(disposing);

                if (disposing)
                {
                    if (SideBars != null) {
                        foreach (var s in SideBars)
                        {
                            var disp = s as IDisposable;
                            if (disp != null)
                                disp.Dispose();
                        }
                    }

                    var disposableTop = TopPlugin as IDisposable;
                    if (disposableTop != null) disposableTop.Dispose();
                    var disposableBottom = BottomPlugin as IDisposable;
                    if (disposableBottom != null) disposableBottom.Dispose();

                    Plugins.Clear();
                    Source.Dispose();
                    BasUpdate.Dispose();

                    commands_.Clear();
                }
                selectionViewModel = null;
                SideBars = null;
                TopPlugin = null;
                BottomPlugin = null;
                Plugins = null;
                BasUpdate = null;
                commands_ = null;
                Source = null;
            }
        }

        /// <summary>
        /// ApplicationInfo is set once in the constructor and Dispose does not clear it, so this
        /// still works after disposal.
        /// </summary>
        private string GetApplicationName()
        {
            return ApplicationInfo.ModuleCode;
        }
    }
}
