/*
 * Defines view-model nodes for composite form parts: six subclasses that only forward their
 * constructor arguments, a tab container and an expander. TabUIItem keeps the selected tab as an
 * index plus a remembered page name. It works the selection out again from metadata, the
 * remembered name or the first visible page whenever metadata becomes ready or the SelectedTabName
 * attribute is modified. It handles the DevExpress tab control's selection events to move keyboard
 * focus into the newly shown page and to start a busy indicator, and it refuses tab changes while
 * a ReloadingData signal is active. ExpanderUIItem splits its children into header and body
 * columns and opens itself when focus moves into the body, and each of the two persists one value
 * through the user-settings dictionary.
 */
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Formulas;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Navigation.Interfaces.Navigation.NavigationService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    /// <summary>
    /// Adds nothing to the base type; the constructor forwards every argument unchanged, as do the
    /// next five classes.
    /// </summary>
    public class ComplexUIItem1 : ComplexUIItem
    {
        public ComplexUIItem1(string name, object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, value, metadata, uiMetadata, parent) { }
    }

    public class ComplexUIItem2 : ComplexUIItem
    {
        public ComplexUIItem2(string name, object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, value, metadata, uiMetadata, parent) { }
    }

    public class ComplexUIItem3 : ComplexUIItem
    {
        public ComplexUIItem3(string name, object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, value, metadata, uiMetadata, parent) { }
    }

    public class ComplexUIItem4 : ComplexUIItem
    {
        public ComplexUIItem4(string name, object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, value, metadata, uiMetadata, parent) { }
    }

    public class ComplexUIItem5 : ComplexUIItem
    {
        public ComplexUIItem5(string name, object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, value, metadata, uiMetadata, parent) { }
    }

    public class ComplexUIItemResize : ComplexUIItem
    {
        public ComplexUIItemResize(string name, object value, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : base(name, value, metadata, uiMetadata, parent) { }
    }

    public class TabUIItem : ComplexUIItem, IBusyIndicatorProvider
    {
        /// <summary>
        /// Tab pages live in the base item's first column collection, so every index used below is
        /// a position in that collection.
        /// </summary>
        public ObservableCollection<UIItem> TabItems => MainItems_Col0;

        /// <summary>
        /// Without UI metadata the header menu is shown.
        /// </summary>
        public bool ShowTabControlHeaderMenu => UIMetadata?.ShowTabControlHeaderMenu ?? true;

        /// <summary>
        /// SetSelectedIndex keeps selectedIndex_ and selectedTabName_ in step; TabPageToShow falls
        /// back to the remembered name after the metadata's own choice.
        /// </summary>
        private int selectedIndex_;
        private string selectedTabName_;
        public string SelectedTabName
        {
            get
            {
                // Filled lazily when only the index is known; an index outside TabItems leaves the
                // name null.
                if(selectedTabName_ == null)
                {
                    if (0 <= selectedIndex_ && selectedIndex_ < TabItems.Count)
                    {
                        selectedTabName_ = TabItems[selectedIndex_]?.Name;
                    }
                }
                return selectedTabName_;
            }
        }

        private bool SetSelectedIndex(int value)
        {
            // While StickyTabMode is on, every index change is refused, whether it comes from the
            // SelectedIndex setter, user settings, focus, key gestures or AddItem.
            if (StickyTabMode)
                return false;
            // Returns true only on an actual change, so the setter raises PropertyChanged once per
            // change and never for a repeated assignment.
            if (value != selectedIndex_)
            {
                selectedIndex_ = value;
                if(0 <= selectedIndex_ && selectedIndex_ < TabItems.Count)
                {
                    selectedTabName_ = TabItems[selectedIndex_]?.Name;
                }
                else
                {
                    selectedTabName_ = null;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Index of selected tab page.
        /// </summary>
        public int SelectedIndex
        {
            get => selectedIndex_;
            set
            {
                if (SetSelectedIndex(value))
                {
                    FirePropertyChanged("SelectedIndex");
                }
            }
        }

        public Dictionary<string, UIItem> FocusedControls { get; private set; } = new Dictionary<string, UIItem>();

        public string TabContentCacheMode => UIMetadata?.TabContentCacheMode;

        public TabUIItem(string name, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, IBusyIndicatorProvider busyIndicatorProvider)
            :base(name, string.Empty, metadata, uiMetadata, parent)
        {
            BusyIndicatorProvider = busyIndicatorProvider;
            // Listens to this item's own notifications; the handler reacts only to IsFocused and
            // then selects the first focused, visible page.
            this.PropertyChanged += TabUIItem_FocusChanged;
        }

        private UIItem GetTabPageByName(string name)
        {
            UIItem tabPage = null;
            // Only visible pages match, and string.Equals here compares ordinally and
            // case-sensitively.
            if(!string.IsNullOrEmpty(name))
                tabPage = TabItems.FirstOrDefault(x => x.IsVisible && x.Name.Equals(name));
            return tabPage;
        }

        private UIItem TabPageToShow()
        {
            UIItem tabPage = null;
            // A hidden tab item yields null, so callers keep the current selection.
            if (IsVisible)
            {
                // Priority order: the name from UI metadata, then the last remembered name, then
                // the first visible page.
                tabPage = GetTabPageByName(UIMetadata?.SelectedTabName);
                if(tabPage == null)
                {
                    tabPage = GetTabPageByName(selectedTabName_);
                    if (tabPage == null)
                    {
                        tabPage = TabItems.FirstOrDefault(x => x.IsVisible);
                    }
                }
            }
            return tabPage;
        }

        private void OnUIMetadataReadyImpl()
        {
            var tabPage = TabPageToShow();
            if (tabPage != null)
            {
                int selectedIndex = TabItems.IndexOf(tabPage);
                if (selectedIndex != SelectedIndex)
                {
                    SelectedIndex = selectedIndex;
                }
            }
        }

        public override void OnUIMetadataReady()
        {
            OnUIMetadataReadyImpl();
            base.OnUIMetadataReady();
        }

        #region AddItem
        /// <summary>
        /// The column argument is ignored and each page goes into TabItems. After each add, the
        /// first visible page is selected through SetSelectedIndex, which raises no
        /// PropertyChanged. The returned value is the page's position in TabItems.
        /// </summary>
        public override int AddItem(UIItem item, int column = -1)
        {
            TabItems.Add(item);
            var tabPage = TabItems.FirstOrDefault(x => x.IsVisible);
            if (tabPage != null)
            {
                int selectedIndex = TabItems.IndexOf(tabPage);
                SetSelectedIndex(selectedIndex);
            }
            return TabItems.IndexOf(item);
        }
        #endregion

        public bool StickyTabMode { get; set; } = false;
        /// <summary>
        /// Runs for every PropertyChanged of this item; it is skipped while data reloads or tabs
        /// are sticky, so focus moves cannot switch pages then.
        /// </summary>
        private void TabUIItem_FocusChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsReloadingData || StickyTabMode)
                return;
            if (e.PropertyName == "IsFocused")
            {
                UIItem tabPage = TabItems.FirstOrDefault(x => x.IsFocused && x.IsVisible);
                if(tabPage != null)
                {
                    int selectedIndex = TabItems.IndexOf(tabPage);
                    if(selectedIndex != SelectedIndex) { 
                        SelectedIndex = selectedIndex;
                    }
                }
            }
        }

        #region Select Tab Help Functions
        private bool ValidIndex(int index)
        {
            return 0 <= index && index < TabItems.Count;
        }

        /// <summary>
        /// Steps one position at a time in the direction of offset's sign, so its size is ignored.
        /// It skips pages that are hidden or are not ComplexUIItem and returns -1 after running
        /// past either end. Example: SelectedIndex 1, pages [A, B, C hidden, D], offset 3 visits 2
        /// (hidden), then 3, and returns 3. An offset of 0 returns the current index, or -1 if that
        /// index is out of range.
        /// </summary>
        private int AdjacentItemIndex(int offset)
        {
            int i = SelectedIndex;
            if (offset != 0)
            {
                offset = (offset < 0) ? -1 : 1;
                do
                {
                    i += offset;
                    if (!ValidIndex(i))
                        break;
                } while (!(TabItems[i] is ComplexUIItem ? (TabItems[i] as ComplexUIItem).IsVisible : false));
            }
            return !ValidIndex(i) ? -1 : i;
        }

        private bool SelectAdjacentItem(int offset)
        {
            var _index = AdjacentItemIndex(offset);
            if (-1 != _index)
            {
                SelectedIndex = _index;
                return true;
            }
            return false;
        }

        public void SelectNext()
        {
            // Nothing happens at the last visible page; there is no wrap-around, and SelectPrev
            // likewise stops at the first.
            SelectAdjacentItem(1);
        }

        public void SelectPrev()
        {
            SelectAdjacentItem(-1);
        }

        /// <summary>
        /// Selects the first visible ComplexUIItem page whose KeyGesture matches both key and
        /// modifiers exactly; returns false when none matches.
        /// </summary>
        public bool FocusTabItem(Key key, ModifierKeys modifier)
        {
            foreach (var item in TabItems.Select(x => x as ComplexUIItem).Where(x => x != null && x.IsVisible))
            {
                if (null != item.KeyGesture)
                {
                    if (key == item.KeyGesture.Key && modifier == item.KeyGesture.Modifiers)
                    {
                        SelectedIndex = TabItems.IndexOf(item);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Before the DevExpress control switches pages: if the target page contains an
        /// IBusyIndicatorSubscriber that needs it, this item registers as its provider and shows
        /// the indicator. The switch itself is cancelled while data is reloading.
        /// </summary>
        public void DXTabControl_SelectionChanging(object sender, DevExpress.Xpf.Core.TabControlSelectionChangingEventArgs e)
        {
            // Handle BusyIndicator
            var newSelectedTabItem = e.NewSelectedItem as ComplexUIItem;
            if (newSelectedTabItem != null)
            {
                IBusyIndicatorSubscriber subscriber = newSelectedTabItem.FindItemByPredicate(it => it is IBusyIndicatorSubscriber) as IBusyIndicatorSubscriber;
                if (subscriber != null && subscriber.NeedsBusyIndicator)
                {
                    subscriber.Register(this);
                    this.ShowBusyIndicator();
                }
            }
            e.Cancel = IsReloadingData;
        }

        public void DXTabControl_SelectionChanged(object sender, DevExpress.Xpf.Core.TabControlSelectionChangedEventArgs e)
        {
            if (IsReloadingData)
                return;
            var oldSelectedTabItem = e.OldSelectedItem as UIItem;
            // Focus is cleared from the page being left only if that page holds it.
            if (oldSelectedTabItem != null && oldSelectedTabItem.IsFocused)
            {
                oldSelectedTabItem.ClearFocus();
            }

            // Select focusable item within selected tab page
            UIItem newSelectedTabItem = e.NewSelectedItem as UIItem;
            // The focus target is the page's remembered focused control if that control is still
            // visible. Otherwise the code descends through nested composite items, taking each
            // level's first visible non-label child, and stops at a non-composite item or a
            // GridUIItem, which takes focus itself. A level without such a child ends the walk
            // with null, and then no focus is set.
            if (newSelectedTabItem != null && !newSelectedTabItem.IsFocused)
            {
                UIItem focusedControl = newSelectedTabItem.GetTabItemFocusedControl();
                if (focusedControl != null && focusedControl.IsVisible)
                {
                    newSelectedTabItem = focusedControl;
                }
                else
                {
                    while (newSelectedTabItem is ComplexUIItem && !(newSelectedTabItem is GridUIItem))
                    {
                        newSelectedTabItem = (newSelectedTabItem as ComplexUIItem).AllItems.FirstOrDefault(x => x.IsVisible && !x.UIMetadata.IsLabel);
                    }
                }
                if (newSelectedTabItem != null)
                {
                    newSelectedTabItem.IsFocused = true;
                }
            }
        }

        #region IUserSettingsSubscriber
        /// <summary>
        /// Start true suppresses focus-driven tab switching and cancels selection changes until a
        /// signal with Start false arrives.
        /// </summary>
        private void OnReloadingData(PrilaDex.Common.Metadata.API.Events.ReloadingData e)
        {
            IsReloadingData = e.Start;
        }

        protected override void SubscribeSignals()
        {
            SignalManager.Subscribe<PrilaDex.Common.Metadata.API.Events.ReloadingData>(OnReloadingData);
        }

        /// <summary>
        /// Only names listed here are accepted by ModifyAttribute.
        /// </summary>
        static string[] ModifiableProperties = new string[]
        {
            "SelectedTabName",
        };

        private bool IsModifiableProperty(string attribute, Type type)
        {
            return ModifiableProperties.Contains(attribute);
        }

        
        /// <summary>
        /// The supplied value is not read; accepting SelectedTabName re-runs the selection from UI
        /// metadata, the remembered name and the first visible page. Any other attribute returns
        /// false.
        /// </summary>
        public override bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            if (!IsModifiableProperty(attribute, value?.GetType()))
                return false;
            else if(attribute == "SelectedTabName")
            {
                this.OnUIMetadataReadyImpl();
            }

            return true;
        }

        /// <summary>
        /// Stores the position, not the page name, so a restore selects whatever page then sits at
        /// that position.
        /// </summary>
        public override Dictionary<string, object> GetUserSettings()
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("SelectedIndex", this.SelectedIndex);
            return dictionary;
        }

        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("SelectedIndex"))
            {
                int val;
                var obj = settings["SelectedIndex"];
                // Only a boxed int is applied and other types are ignored; the assignment still
                // goes through the setter, so StickyTabMode can block it.
                if (obj is int)
                {
                    val = (int)obj;
                    SelectedIndex = val;
                }
            }
        }
        #endregion

        bool IsReloadingData { get; set; } = false;
        #region IBusyIndicatorProvider
        /// <summary>
        /// Set once in the constructor; when it is null, showing and hiding the indicator do
        /// nothing.
        /// </summary>
        IBusyIndicatorProvider BusyIndicatorProvider { get; }

        public void ShowBusyIndicator()
        {
            BusyIndicatorProvider?.ShowBusyIndicator();
        }

        public void HideBusyIndicator()
        {
            BusyIndicatorProvider?.HideBusyIndicator();
        }
        #endregion
        #region Overrides
        public override void DisplaySettingsChanged()
        {
            // Makes views bound to TabItems re-read the collection and re-apply any sort or
            // filter.
            CollectionViewSource.GetDefaultView(this.TabItems).Refresh();
        }
        #endregion

    }

    public class ExpanderUIItem : ComplexUIItem
    {
        /// <summary>
        /// Header items sit in the first column and body items in the second; the expander starts
        /// expanded.
        /// </summary>
        public ObservableCollection<UIItem> HeaderItems => MainItems_Col0;
        public ObservableCollection<UIItem> BodyItems => MainItems_Col1;

        bool isExpanded = true;
        public bool IsExpanded
        {
            get => isExpanded;
            // Raises the notification even when the value is unchanged.
            set { isExpanded = value; FirePropertyChanged("IsExpanded"); }
        }

        public ExpanderUIItem(string name, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
           : base(name, string.Empty, metadata, uiMetadata, parent)
        { }

        /// <summary>
        /// When a descendant of the body is about to gain focus, a collapsed expander opens first
        /// so the body holding that control is shown; header children and focus during a reload do
        /// not expand it.
        /// </summary>
        protected override void PrepeareChildFocus(UIItem focusedChild)
        {
            if (!IsReloadingData && !IsExpanded && FindFirstItemRecursively(BodyItems, x => x.Equals(focusedChild)) != null)
            {
                IsExpanded = true;
            }
            base.PrepeareChildFocus(focusedChild);
        }

        #region AddItem
        public int AddItem(UIItem item, bool headerItem)
        {
            if (headerItem)
                HeaderItems.Add(item);
            else
                BodyItems.Add(item);
            // Returns the position in AllItems, not in the column that received the item.
            return AllItems.IndexOf(item);
        }
        #endregion

        #region IUserSettingsSubscriber
        private void OnReloadingData(PrilaDex.Common.Metadata.API.Events.ReloadingData e)
        {
            IsReloadingData = e.Start;
        }

        protected override void SubscribeSignals()
        {
            SignalManager.Subscribe<PrilaDex.Common.Metadata.API.Events.ReloadingData>(OnReloadingData);
        }

        public override Dictionary<string, object> GetUserSettings()
        {
            return new Dictionary<string, object>()
            {
                { "IsExpanded", IsExpanded}
            };
        }

        public override void SetUserSettings(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("IsExpanded"))
            {
                bool val;
                var obj = settings["IsExpanded"];
                // Only a boxed bool is applied; values of any other type are ignored.
                if (obj is bool)
                {
                    val = (bool)obj;
                    IsExpanded = val;
                }
            }
        }
        #endregion

        /// <summary>
        /// Set by the ReloadingData signals subscribed in SubscribeSignals.
        /// </summary>
        bool IsReloadingData { get; set; } = false;
    }
}
