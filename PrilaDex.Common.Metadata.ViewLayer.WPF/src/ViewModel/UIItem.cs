/*
 * Base view model for one metadata-driven form element in a WPF renderer. It resolves display
 * text, layout, focus, visibility and read-only state in a fixed order: first a local override,
 * then its UIMetadata, then its data Metadata or its Parent. It raises PropertyChanged so that
 * bindings refresh. Items form a tree through Parent: inherited values such as IsReadOnly,
 * IsVisible, ThemeColor and edit mode are read up the chain, while notifications travel up through
 * FirePropertyChangedWithAncestors or down through FirePropertyChangedWithChildren, which
 * subclasses can extend. Validation fills a message list that feeds ValidationStatus,
 * ValidationError and Tooltip. After data load, PrepareAfterDataLoad applies permission and rule
 * checks, and ModifyAttribute lets a subscriber change whitelisted attributes at run time. Dispose
 * sets IsDisposing first, so later setters stop raising events, then releases the signal manager,
 * the collections and the references.
 */
using DevExpress.Xpf.Core;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Interfaces;
using PrilaDex.Common.Metadata.API.Messages;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Tools.Logging;
using PrilaDex.Navigation.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Xml.Linq;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Colors = System.Windows.Media.Colors;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
    public partial class UIItem : IValidationResult, INotifyPropertyChanged, IDisposable, IPrepareUIItemAfterDataLoad, IUIItemWithSubItems, IUserSettingsSubscriber, IAttributeModificationSubscriber
    {


        /// <summary>
        /// Local overrides. Each string getter below prefers its field, then UIMetadata, then a
        /// further fallback. Setting a field back to null or empty therefore restores the inherited
        /// value; VisibleName also treats a whitespace-only value as unset.
        /// </summary>
        private string visibleName;
        private string description;
        private string errorMessage;
        private string name;
        private string tabHeader;
        private string keyGestureDisplayText;
        private string keyGestureText;
        private UIMetadata uIMetadata;
        private string helpTopic;
        /// <summary>
        /// An explicit theme color that beats both UIMetadata and Parent; its setter notifies
        /// through the children-aware path.
        /// </summary>
        private object themeColor;
        /// <summary>
        /// Read only on the root item; for every item with a Parent, IsEditMode delegates up the
        /// chain instead of using this field.
        /// </summary>
        private bool isEditMode;
        /// <summary>
        /// Explicit read-only flag; when true it wins over every other rule in IsReadOnly.
        /// </summary>
        private bool isReadOnly;
        private string readOnlyReason;
        private string settingsKeyName;

        /// <summary>
        /// Links the item tree; many getters below read through it, so it must be set before values
        /// are read. Dispose sets it to null.
        /// </summary>
        public UIItem Parent { get; set; }
        /// <summary>
        /// Resolution order: a non-blank local value, then UIMetadata.VisibleName, then Metadata's
        /// VisibleName or, failing that, its Name. Returns null when none of these exists.
        /// </summary>
        public string VisibleName
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(visibleName)) return visibleName;
                if (UIMetadata?.VisibleName != null) return UIMetadata.VisibleName;
                if (Metadata != null) return Metadata.VisibleName ?? Metadata.Name;
                return null;
            }
            set
            {
                visibleName = value;
                FirePropertyChanged(nameof(VisibleName));
                // FormattedLabel is built from VisibleName, so its binding has to be refreshed as
                // well.
                FirePropertyChanged(nameof(FormattedLabel));
            }
        }

        /// <summary>
        /// Falls back to VisibleName after the local, UIMetadata and Metadata descriptions, so it
        /// is null only when VisibleName is null too.
        /// </summary>
        public string Description
        {
            get
            {
                if (!String.IsNullOrEmpty(description))
                    return description;
                if (UIMetadata != null && !String.IsNullOrEmpty(UIMetadata.Description))
                    return UIMetadata.Description;
                if (!String.IsNullOrEmpty(Metadata?.Description))
                    return Metadata?.Description;
                return VisibleName;
            }
            set
            {
                description = value;
                FirePropertyChanged(nameof(Description));
                FirePropertyChanged(nameof(Tooltip));
            }
        }
        /// <summary>
        /// Same chain as Description: local, UIMetadata, Metadata, and finally VisibleName.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                if (!String.IsNullOrEmpty(errorMessage))
                    return errorMessage;
                if (UIMetadata != null && !String.IsNullOrEmpty(UIMetadata.ErrorMessage)) return UIMetadata.ErrorMessage;
                if (!String.IsNullOrEmpty(Metadata?.ErrorMessage)) return Metadata?.ErrorMessage;
                return VisibleName;
            }
            set
            {
                errorMessage = value;
                FirePropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Validation text takes priority: when the helper returns text for the validation
        /// messages, the value-based text is never built. Otherwise the current GetValue() as a
        /// string seeds the builder (empty when the value is null), and PrepareTooltipText
        /// completes it.
        /// </summary>
        public virtual string Tooltip
        {
            get
            {
                string validationTip = TooltipTextHelper.GetTooltipTextFromValidationResult(this);
                if (validationTip != null) return validationTip;

                StringBuilder sb = new StringBuilder( GetValue()?.ToString() );
                return TooltipTextHelper.PrepareTooltipText(this, sb, false);
            }

        }
        /// <summary>
        /// An explicit name, else Metadata.Name. The setter raises no notification, so bindings on
        /// Name are not refreshed by it.
        /// </summary>
        public string Name
        {
            get
            {
                if (name != null) return name;
                return Metadata?.Name;
            }
            set { name = value; }
        }

        /// <summary>
        /// Falls back to VisibleName when neither the local value nor UIMetadata supplies a header.
        /// </summary>
        public string TabHeader
        {
            get
            {
                if (!String.IsNullOrEmpty(tabHeader))
                    return tabHeader;
                if (UIMetadata != null && !String.IsNullOrEmpty(UIMetadata.TabHeader))
                    return UIMetadata.TabHeader;
                return VisibleName;
            }
            set
            {
                tabHeader = value;
                FirePropertyChanged(nameof(TabHeader));
            }
        }


        /// <summary>
        /// Inherited up the Parent chain until some item's UIMetadata defines a format, to which a
        /// colon is appended. Example: "[label]" becomes "[label]:". With no UIMetadata value and
        /// no Parent, null + ":" yields just ":".
        /// </summary>
        public string DefaultLabelFormat
        {
            get
            {
                if (UIMetadata?.DefaultLabelFormat == null && Parent != null)
                {
                    return Parent.DefaultLabelFormat;
                }
                else return UIMetadata?.DefaultLabelFormat + ":";
            }
        }

        /// <summary>
        /// The item's own UIMetadata.LabelFormat is used verbatim, with no colon appended;
        /// otherwise the inherited default applies.
        /// </summary>
        public string LabelFormat
        {
            get
            {
                if (UIMetadata?.LabelFormat == null)
                    return DefaultLabelFormat;
                else return UIMetadata?.LabelFormat;
            }
        }

        /// <summary>
        /// Example with VisibleName "Amount": the format "[label]:" gives "Amount:". A format
        /// without the placeholder, such as ":", is appended and also gives "Amount:". A null
        /// format gives "Amount".
        /// </summary>
        public string FormattedLabel
        {
            get
            {
                if (LabelFormat == null) return VisibleName;
                if (LabelFormat.IndexOf("[label]") < 0) { return VisibleName + LabelFormat; }
                else return LabelFormat.Replace("[label]", VisibleName);
            }
        }


        public string ColumnSharedSizeGroup { get; set; }

        public string RowSharedSizeGroup { get; set; }

        /// <summary>
        /// The chain ends in KeyGestureText, so this is never null but may be empty.
        /// </summary>
        public string KeyGestureDisplayText
        {
            get
            {
                if (!String.IsNullOrEmpty(keyGestureDisplayText))
                    return keyGestureDisplayText;
                if (UIMetadata != null && !String.IsNullOrEmpty(UIMetadata.KeyGestureDisplayText))
                    return UIMetadata.KeyGestureDisplayText;
                return KeyGestureText;
            }
            set
            {
                keyGestureDisplayText = value;
                FirePropertyChanged(nameof(KeyGestureDisplayText));
                FirePropertyChanged(nameof(Tooltip));
            }
        }
        /// <summary>
        /// Ends in String.Empty rather than null, which is what the constructor passes to
        /// KeyGestureHelper when nothing is configured.
        /// </summary>
        public string KeyGestureText
        {
            get
            {
                if (!String.IsNullOrEmpty(keyGestureText))
                    return keyGestureText;
                if (UIMetadata != null && !String.IsNullOrEmpty(UIMetadata.KeyGestureText))
                    return UIMetadata.KeyGestureText;
                return String.Empty;
            }
            set
            {
                keyGestureText = value;
                FirePropertyChanged(nameof(KeyGestureText));
            }
        }

        /// <summary>
        /// Parsed from KeyGestureText only once, in the constructor; setting KeyGestureText
        /// afterwards does not re-parse it.
        /// </summary>
        public KeyGesture KeyGesture { get; set; }

        public bool StickyFocus
        {
            get
            {
                return UIMetadata?.StickyFocus ?? false;
            }
        }

        public string XPath { get; set; }
        public string XPathUI { get; set; }
        public string XPathNameUI { get; set; }


        /// <summary>
        /// Identifier built from XPath with a "Field:" prefix; subclasses may override it.
        /// </summary>
        public virtual string TestId => "Field:" + XPath;

        /// <summary>
        /// Owned by this item: Dispose disposes the collection and sets it to null. The LeftItems
        /// and RightItems of its containers make up the base SubItems.
        /// </summary>
        private SmartObservableCollection<CommandContainerBase> commandContainers = new SmartObservableCollection<CommandContainerBase>();
        public SmartObservableCollection<CommandContainerBase> CommandContainers
        {
            get { return commandContainers; }
            set
            {
                commandContainers = value;
                FirePropertyChanged(nameof(CommandContainers));
            }
        }

        /// <summary>
        /// Also owned and disposed by this item. FindItemByPredicate searches these buttons when
        /// includeButtons is true.
        /// </summary>
        private SmartObservableCollection<ButtonItem> buttonItems = new SmartObservableCollection<ButtonItem>();
        public SmartObservableCollection<ButtonItem> ButtonItems
        {
            get { return buttonItems; }
            set
            {
                buttonItems = value;
                FirePropertyChanged(nameof(ButtonItems));
            }
        }


        /// <summary>
        /// In the base class nothing is refreshed for the item itself; with withChildren it only
        /// recurses into the non-null SubItems, passing the flag on. Subclasses override this to
        /// refresh their own commands.
        /// </summary>
        public virtual void RefreshCommands(bool withChildren = true)
        {
            if (withChildren)
            {
                foreach (UIItem child in SubItems.Where(x => x != null))
                {
                    child.RefreshCommands(withChildren);
                }
            }
        }

        /// <summary>
        /// The setter stores the value even during disposal but then skips OnUIMetadataChanged, so
        /// Dispose can clear it without firing events.
        /// </summary>
        public UIMetadata UIMetadata
        {
            get { return uIMetadata; }
            set
            {
                uIMetadata = value;
                if (IsDisposing)
                    return;

                OnUIMetadataChanged();
            }
        }

        public virtual void ClearUIMetadata()
        {
            UIMetadata = null;
        }

        public virtual void OnUIMetadataReady()
        {
        }

        /// <summary>
        /// Raises a general notification for this item first. It then raises IsVisible and
        /// IsReadOnly through the children-aware method, because both are inherited and an override
        /// can push them to descendants.
        /// </summary>
        protected virtual void OnUIMetadataChanged()
        {
            FirePropertyChanged("");
            FirePropertyChangedWithChildren("IsVisible");
            FirePropertyChangedWithChildren("IsReadOnly");
        }
        /// <summary>
        /// Holds the current messages from Validate and AddValidationMessage; the Validation*
        /// properties and Tooltip read it through ValidationMessages.
        /// </summary>
        protected PrilaDex.Common.Metadata.API.DTO.DataFieldMessagesList validationMessages = new PrilaDex.Common.Metadata.API.DTO.DataFieldMessagesList();
        /// <summary>
        /// Walks up from it and returns the first item whose direct parent is a TabUIItem, which is
        /// the tab page containing it. Example: field → group → page → TabUIItem yields the page.
        /// Returns null when there is no TabUIItem ancestor.
        /// </summary>
        private static UIItem GetTabItem(UIItem it)
        {
            while (it != null)
            {
                if (it.Parent is TabUIItem)
                {
                    return it;
                }
                it = it.Parent;
            }
            return null;
        }



        /// <summary>
        /// Records source as the last focused control of its tab page. The entry is keyed by the
        /// page's Name in the tab control's FocusedControls, and a later focus overwrites it.
        /// </summary>
        private void SaveTabItemFocusedControl(UIItem source)
        {
            UIItem tabItem = GetTabItem(source);
            if (tabItem != null)
            {

                TabUIItem tabUIItem = tabItem.Parent as TabUIItem;
                if (tabUIItem != null)
                {
                    tabUIItem.FocusedControls[tabItem.Name] = source;
                }
            }
        }

        /// <summary>
        /// The reverse lookup for this item's page; returns null when the item is not inside a tab
        /// or nothing has been recorded.
        /// </summary>
        public UIItem GetTabItemFocusedControl()
        {
            UIItem tabItem = GetTabItem(this);
            if (tabItem != null)
            {

                TabUIItem tabUIItem = tabItem.Parent as TabUIItem;
                if (tabUIItem != null)
                {
                    UIItem focusedUIItem;
                    if (tabUIItem.FocusedControls.TryGetValue(tabItem.Name, out focusedUIItem))
                    {
                        return focusedUIItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only when the focus state actually changed. When gaining focus, the
        /// ancestors are prepared first. Without UIMetadata, gaining focus creates one and losing
        /// focus is a no-op that returns false.
        /// </summary>
        public bool SetFocus(bool value)
        {
            if (value)
                PrepeareChildFocus(this);

            if (UIMetadata == null)
            {
                if (value)
                {
                    // Assigned through the property, so OnUIMetadataChanged runs and the bindings
                    // refresh.
                    UIMetadata = new UIMetadata() { IsFocused = value };
                    SaveTabItemFocusedControl(this);
                    return true;
                }
            }
            else if (UIMetadata.IsFocused != value)
            {
                // Mutates the existing object, which raises nothing by itself; the IsFocused
                // setter raises the notification.
                UIMetadata.IsFocused = value;
                if (value)
                    SaveTabItemFocusedControl(this);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The base forwards the call to Parent, so every ancestor's override is called with the
        /// same focused child.
        /// </summary>
        protected virtual void PrepeareChildFocus(UIItem focusedChild)
        {
            Parent?.PrepeareChildFocus(focusedChild);
        }
        /// <summary>
        /// The setter notifies only on an actual change. It raises up the ancestors for items that
        /// are not ComplexUIItem and for GridUIItem, and stays silent for other complex items.
        /// </summary>
        public virtual bool IsFocused
        {
            get
            {
                return UIMetadata?.IsFocused ?? false;
            }
            set
            {
                if (SetFocus(value))
                {
                    if (!(this is ComplexUIItem)
                        || this is GridUIItem
                       )
                        FirePropertyChangedWithAncestors(nameof(IsFocused));
                }
            }
        }

        /// <summary>
        /// Defaults to a single line when there is no UIMetadata.
        /// </summary>
        public int MultilineMaxLines
        {
            get
            {
                return UIMetadata?.MultilineMaxLines ?? 1;
            }
        }


        public HyperlinkType HyperlinkType
        {
            get
            {
                return UIMetadata?.HyperlinkType ?? HyperlinkType.None;
            }
        }


        public virtual string Mask
        {
            get
            {
                return UIMetadata?.Mask;
            }
        }

        /// <summary>
        /// The UIMetadata string is handed to MaskHelper even when it is null.
        /// </summary>
        public virtual DevExpress.Xpf.Editors.MaskType MaskType
        {
            get
            {
                return MaskHelper.ConvertMaskTypeFromString(UIMetadata?.MaskType);
            }
        }

        /// <summary>
        /// Defaults to true, while MaskShowPlaceHolders below defaults to false.
        /// </summary>
        public bool MaskUseAsDisplayFormat
        {
            get
            {
                return UIMetadata?.MaskUseAsDisplayFormat ?? true;
            }
        }

        public bool MaskShowPlaceHolders
        {
            get
            {
                return UIMetadata?.MaskShowPlaceHolders ?? false;
            }
        }
        /// <summary>
        /// Goes through the IsFocused setter, so ancestors are notified when the focus actually
        /// changed.
        /// </summary>
        public virtual void ClearFocus()
        {
            IsFocused = false;
        }

        /// <summary>
        /// Data-side metadata: name, description, validation, modifiable rules and order. Set by
        /// the constructor and cleared in Dispose.
        /// </summary>
        public DataMetadataExt Metadata { get; set; }
        /// <summary>
        /// Returns an empty string rather than null when no topic is configured.
        /// </summary>
        public string HelpTopic
        {
            get
            {
                if (!String.IsNullOrEmpty(helpTopic))
                    return helpTopic;
                if (UIMetadata != null && !String.IsNullOrEmpty(UIMetadata.HelpTopic))
                    return UIMetadata.HelpTopic;
                return String.Empty;
            }
            set
            {

                helpTopic = value;
                FirePropertyChanged(nameof(HelpTopic));
            }

        }

        public string Margin
        {
            get
            {
                return UIMetadata?.Margin ?? "";
            }
        }



        /// <summary>
        /// Clears the messages first, so each call replaces them. Without validation metadata it
        /// returns true and notifies only for full validation. With metadata, a single-field check
        /// notifies up the ancestors so container status follows, while full validation notifies
        /// only this item. Returns true unless a message has Error severity, so warnings pass.
        /// </summary>
        public virtual bool Validate(object value, bool fullValidation = false)
        {
            this.validationMessages.Clear();

            if (Metadata?.Validation == null)
            {
                if (fullValidation)
                {
                    FirePropertyChanged(nameof(ValidationStatus));
                    FirePropertyChanged(nameof(Tooltip));
                }
                return true;
            }
            // This local shadows the field. The return value is taken from it, which matches the
            // field because the field was cleared just above.
            var validationMessages = Metadata.Validation.Validate(value);
            this.validationMessages.Merge(validationMessages);

            if (!fullValidation)
            {
                FirePropertyChangedWithAncestors(nameof(ValidationStatus));
                FirePropertyChangedWithAncestors(nameof(Tooltip));
            }
            else
            {
                FirePropertyChanged(nameof(ValidationStatus));
                FirePropertyChanged(nameof(Tooltip));
            }

            return validationMessages.HighestSeverity != MessageSeverity.Error;
        }

        /// <summary>
        /// Without validation metadata the value is passed through unchanged.
        /// </summary>
        public virtual object Normalize(object value)
        {
            if (Metadata?.Validation == null) return value;
            return Metadata.Validation.Normalize(value);
        }

        /// <summary>
        /// Error messages are de-duplicated and joined with the helper's joiner, so a message
        /// raised by several rules shows once; the result is empty when there are none.
        /// </summary>
        public string ValidationError
        {
            get
            {
                return String.Join(TooltipTextHelper.ValidationMessageJoiner, ValidationMessages.Where(x => x.Severity == MessageSeverity.Error).Select(x => x.Message).Distinct()) ?? "";
            }
        }
        public virtual string ValidationWarning
        {
            get
            {
                return String.Join(TooltipTextHelper.ValidationMessageJoiner, ValidationMessages.Where(x => x.Severity == MessageSeverity.Warning).Select(x => x.Message).Distinct()) ?? "";
            }
        }

        /// <summary>
        /// Adds without clearing, so messages accumulate until they are cleared or the item is
        /// revalidated. Callers adding several messages can pass false and raise the notifications
        /// once later through FireAllValidationMessages.
        /// </summary>
        public virtual void AddValidationMessage(DataFieldMessage message, bool firePropertyChanged = true)
        {
            validationMessages.Merge(message);

            if (firePropertyChanged)
            {
                FirePropertyChangedWithAncestors(nameof(ValidationError));
                FirePropertyChangedWithAncestors(nameof(ValidationWarning));
                FirePropertyChangedWithAncestors(nameof(ValidationStatus));
                FirePropertyChanged(nameof(Tooltip));
            }
        }

        /// <summary>
        /// Never null for callers, even when the field is null.
        /// </summary>
        public virtual DataFieldMessagesList ValidationMessages => validationMessages ?? new DataFieldMessagesList();

        /// <summary>
        /// Notifications are raised only if the list had messages, so clearing an empty list is
        /// silent.
        /// </summary>
        public virtual void ClearValidationMessages(bool firePropertyChanged = true)
        {
            bool updateUI = validationMessages.Any();
            validationMessages.Clear();
            if (updateUI && firePropertyChanged)
            {
                FirePropertyChangedWithAncestors(nameof(ValidationError));
                FirePropertyChangedWithAncestors(nameof(ValidationWarning));
                FirePropertyChangedWithAncestors(nameof(ValidationStatus));
                FirePropertyChanged(nameof(Tooltip));
            }
        }

        /// <summary>
        /// Notifies only this item, not its ancestors, and returns whether notifications were
        /// raised.
        /// </summary>
        public virtual bool FireAllValidationMessages(bool forceFire = false)
        {
            bool updateUI = forceFire || validationMessages.Any();
            if (updateUI)
            {
                FirePropertyChanged(nameof(ValidationError));
                FirePropertyChanged(nameof(ValidationWarning));
                FirePropertyChanged(nameof(ValidationStatus));
                FirePropertyChanged(nameof(Tooltip));
            }
            return updateUI;
        }

        /// <summary>
        /// The highest severity among the current messages; Validate's result is based on the same
        /// measure.
        /// </summary>
        public virtual MessageSeverity ValidationStatus
        {
            get
            {
                return ValidationMessages.HighestSeverity;
            }
        }

        /// <summary>
        /// Depth taken from the XPathUI segments, ignoring empty parts from leading or doubled
        /// slashes. Example: "/Form/Group/Field" has 3 segments and gives 2; "Form" gives 0; null
        /// or "/" gives 0.
        /// </summary>
        public int Level
        {
            get
            {
                if (XPathUI == null) return 0;
                var xpathSegments = XPathUI.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (xpathSegments.Length == 0) return 0;
                return xpathSegments.Length - 1;
            }
        }

        /// <summary>
        /// UIMetadata order first, then Metadata order, then 0.
        /// </summary>
        public int Order
        {
            get
            {
                return UIMetadata?.Order ?? Metadata?.Order ?? 0;
            }
        }


        /// <summary>
        /// Returns the color as a string, or null for null or empty input or an unparsable "0x"
        /// value. A "0x" value is hex RGB: "0x1E90FF" trims to "1E90FF" and parses to R=0x1E,
        /// G=0x90, B=0xFF, and FromRgb fixes alpha at 255. TrimStart also strips leading zeros,
        /// which leaves the parsed number unchanged. Other strings go to WPF's ColorConverter.
        /// </summary>
        protected object ConvertToColor(string strRGB)
        {
            Color? rgb = null;
            if (!string.IsNullOrEmpty(strRGB))
            {
                if (strRGB.StartsWith("0x"))
                {
                    strRGB = strRGB.TrimStart('0', 'x');
                    int rgbValue;
                    if (int.TryParse(strRGB, NumberStyles.HexNumber, null, out rgbValue))
                    {
                        rgb = Color.FromRgb((byte)((rgbValue >> 16) & 0xff), (byte)((rgbValue >> 8) & 0xff), (byte)((rgbValue) & 0xff));
                    }
                }
                else
                {
                    rgb = (Color)ColorConverter.ConvertFromString(strRGB);
                }
            }
            // Color.ToString gives the "#AARRGGBB" form, for example "#FF1E90FF".
            return rgb?.ToString();
        }

        /// <summary>
        /// Returns a color string when one is configured, otherwise the Transparent Color value, so
        /// consumers receive either type.
        /// </summary>
        public virtual object BackgroundColor
        {
            get
            {
                return ConvertToColor(UIMetadata?.BackgroundColor) ?? Colors.Transparent;
            }
        }

        /// <summary>
        /// An explicit value first, then the item's own UIMetadata, then the value inherited from
        /// Parent; null when nothing in the chain sets one.
        /// </summary>
        public object ThemeColor
        {
            get
            {
                if (themeColor != null)
                    return themeColor;

                if (!String.IsNullOrEmpty(UIMetadata?.ThemeColor))
                {
                    return ConvertToColor(UIMetadata?.ThemeColor);
                }
                return Parent?.ThemeColor;
            }
            set
            {
                themeColor = value;
                FirePropertyChangedWithChildren(nameof(ThemeColor));
            }
        }

        /// <summary>
        /// Explicit hide flag; false here wins even over ShowAlways. PrepareAfterDataLoad sets it
        /// to false when HideIfNotGranted applies.
        /// </summary>
        private bool isVisible = true;

        /// <summary>
        /// The order matters: the explicit hide comes first, then ShowAlways, which overrides a
        /// hidden parent, then a hidden parent, then the item's own UIMetadata, which is visible by
        /// default.
        /// </summary>
        public virtual bool IsVisible
        {
            get
            {
                if (!isVisible) return false;
                if (UIMetadata?.ShowAlways ?? false)
                    return true;
                if (Parent?.IsVisible == false)
                    return false;
                return UIMetadata?.IsVisible ?? true;
            }
            set
            {
                isVisible = value;
                FirePropertyChangedWithChildren(nameof(IsVisible));
            }
        }
        public bool IsHeavy
        {
            get
            {
                return UIMetadata?.IsHeavy ?? false;
            }
        }
        /// <summary>
        /// Edit mode lives at the root: the getter reads up to the root, and the setter forwards
        /// up, so changing it on any item switches the whole tree. Each item along the chain raises
        /// IsReadOnly and Tooltip through the children-aware path, because a root's read-only state
        /// depends on edit mode.
        /// </summary>
        public bool IsEditMode
        {
            get { return Parent?.IsEditMode ?? isEditMode; }
            set
            {
                if (IsEditMode != value)
                {
                    if (Parent != null)
                    {
                        Parent.IsEditMode = value;
                    }
                    else
                        isEditMode = value;

                    FirePropertyChangedWithChildren(nameof(IsReadOnly));
                    FirePropertyChangedWithChildren(nameof(Tooltip));
                }
            }
        }
        /// <summary>
        /// The explicit flag comes first. A root is read-only unless it is in edit mode. Otherwise
        /// a read-only parent makes the item read-only, and finally its own UIMetadata decides. A
        /// read-only root therefore makes every descendant read-only.
        /// </summary>
        public virtual bool IsReadOnly
        {
            get
            {
                if (isReadOnly)
                    return true;
                if (Parent == null)
                    return !isEditMode;
                if (Parent?.IsReadOnly ?? false)
                    return true;

                return UIMetadata?.IsReadOnly ?? false;
            }
            set
            {
                // The change guard avoids redundant tree-wide notifications. Setting false only
                // clears the explicit flag; the inherited rules can still return true.
                if (isReadOnly != value)
                {
                    isReadOnly = value;
                    FirePropertyChangedWithChildren(nameof(IsReadOnly));
                }
            }
        }
        /// <summary>
        /// Shown through the tooltip, so the setter refreshes Tooltip rather than its own name.
        /// </summary>
        public string ReadOnlyReason
        {
            get
            {
                return readOnlyReason;
            }
            set
            {
                readOnlyReason = value;
                FirePropertyChanged(nameof(Tooltip));
            }
        }

        /// <summary>
        /// Inherited up the chain, with "Left" when nothing sets it.
        /// </summary>
        public string DefaultLabelAlignment
        {
            get
            {
                return UIMetadata?.DefaultLabelAlignment ?? Parent?.DefaultLabelAlignment ?? "Left";
            }
        }
        /// <summary>
        /// Falls back to the parent's default rather than this item's own default. It is null only
        /// when there is neither a UIMetadata value nor a Parent.
        /// </summary>
        public string LabelAlignment
        {
            get
            {
                return UIMetadata?.LabelAlignment ?? Parent?.DefaultLabelAlignment;
            }
        }

        /// <summary>
        /// Same pattern as LabelAlignment; DefaultAlignment ends in "Stretch".
        /// </summary>
        public string Alignment
        {
            get
            {
                return UIMetadata?.Alignment ?? Parent?.DefaultAlignment;
            }
        }

        public string DefaultAlignment
        {
            get
            {
                return UIMetadata?.DefaultAlignment ?? Parent?.DefaultAlignment ?? "Stretch";
            }
        }
        /// <summary>
        /// When neither the item's own metadata nor the inherited default gives a value, one is
        /// derived from the value's base type. It stays empty when ValueType is null, as it is in
        /// the base class.
        /// </summary>
        public virtual string ContentAlignment
        {
            get
            {
                string result = UIMetadata?.ContentAlignment ?? Parent?.DefaultContentAlignment;
                if (string.IsNullOrEmpty(result) && ValueType != null)
                {
                    result = Helpers.DefaultSettingsHelper.GetHorizontalAlignment(string.Empty, ValueType.GetBaseType()).ToString();
                }
                return result;
            }
        }

        /// <summary>
        /// Has no built-in default and may be null.
        /// </summary>
        public string DefaultContentAlignment
        {
            get
            {
                return UIMetadata?.DefaultContentAlignment ?? Parent?.DefaultContentAlignment;
            }
        }


        public string Width
        {
            get
            {
                return UIMetadata?.Width ?? String.Empty;
            }
        }

        /// <summary>
        /// Uses "0" when neither the item nor an ancestor sets a minimum width.
        /// </summary>
        public string MinWidth
        {
            get
            {
                return UIMetadata?.MinWidth ?? Parent?.DefaultMinWidth ?? "0";
            }
        }

        public string DefaultMinWidth
        {
            get
            {
                return UIMetadata?.DefaultMinWidth ?? Parent?.DefaultMinWidth;
            }
        }

        /// <summary>
        /// Uses the text form of positive infinity when no maximum width is set.
        /// </summary>
        public string MaxWidth
        {
            get
            {
                return UIMetadata?.MaxWidth ?? Parent?.DefaultMaxWidth ?? double.PositiveInfinity.ToString();
            }
        }
        public string DefaultMaxWidth
        {
            get
            {
                return UIMetadata?.DefaultMaxWidth ?? Parent?.DefaultMaxWidth;
            }
        }


        /// <summary>
        /// A zero height is treated as unset and returned as null, so a binding gets null instead
        /// of zero; the two properties below follow the same rule.
        /// </summary>
        public double? Height
        {
            get
            {
                if (UIMetadata == null || UIMetadata.Height == 0) return null;
                return UIMetadata.Height;
            }
        }

        public double? MinHeight
        {
            get
            {
                if (UIMetadata == null || UIMetadata.MinHeight == 0) return null;
                return UIMetadata.MinHeight;
            }
        }

        public double? MaxHeight
        {
            get
            {
                if (UIMetadata == null || UIMetadata.MaxHeight == 0) return null;
                return UIMetadata.MaxHeight;
            }
        }
        /// <summary>
        /// True when UIMetadata names an image set.
        /// </summary>
        public bool HasIcon
        {
            get
            {
                return UIMetadata?.ImageSetName != null;
            }
        }

        /// <summary>
        /// Taken from the first MaxLengthValidationItem among the validation error items; null when
        /// there is none.
        /// </summary>
        public virtual int? MaxLength
        {
            get { return (Metadata?.Validation?.ErrorItems?.FirstOrDefault(x => x is MaxLengthValidationItem) as MaxLengthValidationItem)?.MaxLength; }
        }

        public bool IsLabelVisible
        {
            get
            {
                return UIMetadata?.IsLabelVisible ?? true;
            }
        }

        public bool IsBorderVisible
        {
            get
            {
                return UIMetadata?.IsBorderVisible ?? true;
            }

        }
        public bool SizeToContent
        {
            get
            {
                return UIMetadata?.SizeToContent ?? false;
            }
        }
        /// <summary>
        /// True only for a string base value type; it is false in the base class, where ValueType
        /// is null.
        /// </summary>
        public virtual bool TrimValueAfterUpdate => ValueType?.GetBaseType() == typeof(String);

        /// <summary>
        /// Any ancestor that disables the calculator disables it here too; otherwise the item's own
        /// metadata decides, with true as the default.
        /// </summary>
        public bool AllowCalculator
        {
            get
            {
                if (Parent == null)
                    return UIMetadata?.AllowCalculator ?? true;
                if (!this.Parent.AllowCalculator)
                    return false;
                return UIMetadata?.AllowCalculator ?? true;
            }
        }

        /// <summary>
        /// An explicit key first, then UIMetadata's key, then Name.
        /// </summary>
        public string SettingsKeyName
        {
            get
            {
                if (!String.IsNullOrEmpty(settingsKeyName))
                    return settingsKeyName;
                return UIMetadata?.SettingsKeyName ?? this.Name;
            }
            set { settingsKeyName = value; }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Silent during disposal. The handler is copied to a local before the null check, so an
        /// unsubscribe between the check and the call cannot null it. The event args carry the
        /// optional tag.
        /// </summary>
        protected void FirePropertyChanged(string propertyName, string tag = null)
        {
            if (IsDisposing)
                return;
            var pc = PropertyChanged;
            if (pc != null)
            {
                PropertyChangedExtEventArgs e = new PropertyChangedExtEventArgs(propertyName, tag);
                pc(this, e);
            }
        }


        /// <summary>
        /// The base item has no children, so this only raises on itself; container subclasses
        /// override it to reach their descendants.
        /// </summary>
        public virtual void FirePropertyChangedWithChildren(string propertyName)
        {
            if (IsDisposing)
                return;
            FirePropertyChanged(propertyName);
        }

        /// <summary>
        /// Raises on this item and then on each ancestor up to the root.
        /// </summary>
        public virtual void FirePropertyChangedWithAncestors(string propertyName)
        {
            if (IsDisposing)
                return;
            FirePropertyChanged(propertyName);
            Parent?.FirePropertyChangedWithAncestors(propertyName);
        }
        /// <summary>
        /// Passes a null name, so Name falls back to Metadata.Name.
        /// </summary>
        public UIItem(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
            : this(null, metadata, uiMetadata, parent)
        {
        }

        /// <summary>
        /// The XPath values are copied from metadata and are null when metadata is null. uIMetadata
        /// is written to the field, bypassing the setter, so the virtual OnUIMetadataChanged does
        /// not run on a partly built object. KeyGesture is parsed after that because KeyGestureText
        /// reads UIMetadata. SignalManager is assigned last through its setter, which clones the
        /// parent's manager and subscribes signals.
        /// </summary>
        public UIItem(string name, DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent)
        {
            Name = name;
            XPath = metadata?.XPath;
            XPathUI = metadata?.XPathUI;
            XPathNameUI = metadata?.XPathNameUI;
            Metadata = metadata;
            this.uIMetadata = uiMetadata;
            Parent = parent;
            KeyGesture = Helpers.KeyGestureHelper.ConvertFromString(KeyGestureText);
            SignalManager = parent?.SignalManager;
        }
        /// <summary>
        /// Shares the same Metadata, UIMetadata and Parent references as other.
        /// </summary>
        public UIItem(UIItem other)
            : this(other.Name, other.Metadata, other.UIMetadata, other.Parent)
        {
        }

        public virtual object GetValue()
        {
            return null;
        }

        /// <summary>
        /// Defaults to true when there is no Metadata.
        /// </summary>
        public virtual bool CanValueBeNull
        {
            get
            {
                return Metadata?.IsNullable ?? true;
            }
        }

        public virtual Type ValueType
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Null when Metadata is null, because ?. short-circuits the whole chain; otherwise
        /// Metadata.Type is made nullable according to IsNullable.
        /// </summary>
        public virtual Type DataValueType
        {
            get
            {
                return Metadata?.Type.MakeNullable(Metadata?.IsNullable ?? true);
            }
        }

        public virtual bool IsBusy
        {
            get { return false; }
        }

        /// <summary>
        /// Converts value in place to ValueType's base type. A null value is replaced by that
        /// type's Default() result, returning true. A value already of that type is kept. An
        /// IConvertible goes through Convert.ChangeType with the culture, e.g. "12" for int becomes
        /// 12. A conversion exception is swallowed and yields false with the value unchanged. Any
        /// other value yields false.
        /// </summary>
        public bool TryConvert(ref object value, CultureInfo cultureInfo)
        {
            Type valBaseType = ValueType.GetBaseType();
            if (value == null)
            {
                value = valBaseType.Default();
                return true;
            }

            if (value.GetType() == valBaseType)
                return true;

            if (value is IConvertible conv)
            {
                try
                {
                    value = Convert.ChangeType(conv, valBaseType, cultureInfo);
                    return true;
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        /// <summary>
        /// True only while SetReadValue runs, so SetValue overrides can tell loaded values from
        /// user input.
        /// </summary>
        protected bool settingReadValue;
        /// <summary>
        /// Loads a value without validation; the finally block resets the flag even if SetValue
        /// throws.
        /// </summary>
        public void SetReadValue(object value)
        {
            try
            {
                this.settingReadValue = true;
                SetValue(value, false);
            }
            finally
            {
                this.settingReadValue = false;
            }
        }

        public bool UpdateOnlyView { get; set; }

        public virtual void SetValue(object value, bool validate = true)
        {
        }

        public virtual void RefreshValue(string xPath, bool? updateOnlyView = null)
        {
        }

        public virtual void DisplaySettingsChanged()
        {
        }

        /// <summary>
        /// The XML form of GetXElement.
        /// </summary>
        public override string ToString()
        {
            return GetXElement().ToString();
        }

        protected string XElementName
        {
            get
            {
                // Name when it is set, otherwise the Name() of XPath.
                return String.IsNullOrEmpty(Name) ? XPath.Name() : Name;
            }
        }
        public virtual XElement GetXElement()
        {
            var element = new XElement(XElementName);
            // A null value becomes empty element content.
            element.SetValue(GetValue() ?? "");
            return element;
        }

        /// <summary>
        /// The base item matches only itself, by exact string comparison; a blank xPath returns
        /// null.
        /// </summary>
        public virtual UIItem FindItemByXPath(string xPath)
        {
            if (String.IsNullOrWhiteSpace(xPath)) return null;

            if (XPath == xPath)
                return this;
            return null;
        }

        /// <summary>
        /// Checks this item first, then its button items in order when includeButtons is set; the
        /// base does not search SubItems.
        /// </summary>
        public virtual UIItem FindItemByPredicate(Predicate<UIItem> fun, bool includeButtons = false)
        {
            if (fun(this))
                return this;

            if (includeButtons)
            {
                foreach (ButtonItem buttonItem in ButtonItems)
                {
                    if (fun(buttonItem))
                        return buttonItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Owned by this item: the setter stores a clone, and every replacement, clearing or
        /// Dispose disposes the previous one.
        /// </summary>
        private EventPubSubManager signalManager;

        public EventPubSubManager SignalManager
        {
            get
            {
                return signalManager;
            }
            set
            {

                // A null or already disposed manager drops and disposes the current one without
                // subscribing anything.
                if (value == null || value.IsDisposed)
                {
                    signalManager?.Dispose();
                    signalManager = null;
                    return;
                }

                if (signalManager != value)
                {
                    // A different manager disposes the old clone, stores a new clone of value and
                    // calls SubscribeSignals on it.
                    signalManager?.Dispose();
                    signalManager = value.Clone();
                    if (signalManager != null)
                    {
                        SubscribeSignals();
                    }
                }

            }
        }
        /// <summary>
        /// Hook called each time a new clone has been stored.
        /// </summary>
        protected virtual void SubscribeSignals()
        {
        }

        #region IDisposable Support
        /// <summary>
        /// Set at the start of disposal; FirePropertyChanged and the UIMetadata setter check it to
        /// stay silent.
        /// </summary>
        protected bool IsDisposing { get; private set; } = false;

        protected bool disposedValue = false; // To detect redundant calls

        protected bool IsDisposed { get { return disposedValue; } }

        /// <summary>
        /// Cleanup runs only once. IsDisposing is set first, so UIMetadata = null below raises
        /// nothing. PropertyChanged is cleared to drop listeners, and the owned collections are
        /// disposed. disposedValue is set even when disposing is false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    IsDisposing = true;
                    signalManager?.Dispose();
                    signalManager = null;
                    PropertyChanged = null;
                    Parent = null;
                    Metadata = null;
                    UIMetadata = null;
                    RelatedAttributeModificationSubscriber = null;
                    commandContainers?.Dispose();
                    commandContainers = null;
                    buttonItems?.Dispose();
                    buttonItems = null;
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Re-evaluates whether the item may be edited for the loaded data: by permission, by a
        /// fixed flag, or by rules. Runs only when Metadata.Modifiable is set, and for new data
        /// only if AlsoNewData allows it.
        /// </summary>
        public virtual void PrepareAfterDataLoad(IFormDataProvider dataProvider, string xPath)
        {
            // The reason is cleared on every load. IsReadOnly itself is only ever set to true here
            // and is never reset.
            ReadOnlyReason = null;

            if (Metadata?.Modifiable != null)
            {
                if (Metadata.Modifiable.AlsoNewData || !dataProvider.IsNewData)
                {
                    bool readOnly = false;

                    string permissionId = Metadata.Modifiable.PermissionId;
                    if (permissionId != null)
                    {
                        PermissionData permission = dataProvider.GetPermission(permissionId);
                        // Only an explicit denial (Access false) makes the item read-only; a
                        // missing permission (null) leaves it editable.
                        readOnly = permission?.Access == false;
                        if (readOnly)
                        {
                            IsReadOnly = true;
                            ReadOnlyReason = "Brak prawa: '" + permission?.Name + "'";
                        }
                    }
                    else if (Metadata.Modifiable.Value == false)
                    {
                        // A fixed non-modifiable field becomes read-only with no reason text.
                        IsReadOnly = readOnly = true;
                    }
                    else
                    {
                        // Grid items skip rule evaluation here.
                        if (this is GridUIItem)
                        {
                        }
                        else if (Metadata.Modifiable.Rule != null)
                        {
                            // The rule is compiled with the provider's enum values and evaluated
                            // against this item's values; a false result makes the item read-only
                            // with the rule's message.
                            UIItemValueProvider currentItemProvider = new UIItemValueProvider(this, dataProvider);
                            IBooleanExpression booleanExpression = ODataCompileHelper.Compile(Metadata.Modifiable.Rule.Expression, dataProvider.EnumValueProvider);
                            if (!booleanExpression.Evaluate(currentItemProvider))
                            {
                                IsReadOnly = readOnly = true;
                                ReadOnlyReason = Metadata.Modifiable.Rule.Message;
                            }
                        }
                        else if (Metadata.Modifiable?.Rules != null)
                        {

                            // Rules are evaluated in order; the first one that fails sets
                            // read-only and its message, and the remaining rules are skipped.
                            UIItemValueProvider currentItemProvider = new UIItemValueProvider(this, dataProvider);
                            foreach (RuleMetadata ruleMetadata in Metadata.Modifiable.Rules)
                            {
                                IBooleanExpression booleanExpression = ODataCompileHelper.Compile(ruleMetadata.Expression, dataProvider.EnumValueProvider);
                                if (!booleanExpression.Evaluate(currentItemProvider))
                                {
                                    IsReadOnly = readOnly = true;
                                    ReadOnlyReason = ruleMetadata.Message;
                                    break;
                                }
                            }
                        }
                    }

                    // Hides the item only when one of the branches above made it read-only,
                    // whatever the cause.
                    if (readOnly && Metadata.Modifiable.HideIfNotGranted)
                        IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call: the LeftItems of every container, then their RightItems.
        /// Changing the list does not affect the item.
        /// </summary>
        public virtual IList<UIItem> SubItems
        {
            get
            {
                var items = new List<UIItem>();
                CommandContainers?.ToList().ForEach(x => items.AddRange(x.LeftItems));
                CommandContainers?.ToList().ForEach(x => items.AddRange(x.RightItems));
                return items;
            }
        }

        /// <summary>
        /// True when persistent state is active or UIMetadata asks for user settings.
        /// </summary>
        public virtual bool UseUserSettings
        {
            get
            {
                if (this.PersistentState)
                {
                    return true;
                }
                return UIMetadata?.UseUserSettings ?? false;
            }
        }

        /// <summary>
        /// Requires ManagePersistentState, which is false in the base class, so base items never
        /// persist.
        /// </summary>
        public virtual bool PersistentState
        {
            get
            {
                if (ManagePersistentState)
                {
                    return UIMetadata?.PersistentState ?? false;
                }
                return false;
            }
        }

        public virtual bool ManagePersistentState
        {
            get
            {
                return false;
            }
        }

        public virtual string UserSettingsSubscriberName
        {
            get
            {
                return XPathUI;
            }
        }
        /// <summary>
        /// Null unless persistent state is active.
        /// </summary>
        public virtual Dictionary<string, object> GetUserSettings()
        {
            if (!this.PersistentState)
                return null;
            return GetPersistentState();
        }

        public virtual void SetUserSettings(Dictionary<string, object> settings)
        {
            if (this.PersistentState)
                SetPersistentState(settings);
        }

        public virtual void ApplyUserSettings()
        {
        }

        /// <summary>
        /// Stores a single "DefaultValue" entry holding the current value; returns null when the
        /// value is null, so nothing is stored.
        /// </summary>
        protected virtual Dictionary<string, object> GetPersistentState()
        {
            var value = GetValue();
            if (value != null)
            {
                return new Dictionary<string, object>() { { "DefaultValue", value } };
            }
            return null;
        }

        /// <summary>
        /// Restores through SetReadValue, so no validation runs; a missing or null entry is
        /// ignored.
        /// </summary>
        protected virtual void SetPersistentState(Dictionary<string, object> settings)
        {
            if (settings != null && settings.TryGetValue("DefaultValue", out object value) && value != null)
            {
                SetReadValue(value);
            }
        }

        /// <summary>
        /// Whitelist of the attribute names ModifyAttribute accepts. It also covers grid and tab
        /// members and plain-string names, so the subclasses share one list.
        /// </summary>
        private static string[] ModifiableProperties = { nameof(IsReadOnly), nameof(IsVisible), nameof(IsLabelVisible), nameof(IsFocused), nameof(VisibleName), nameof(BackgroundColor),
            nameof(Description), nameof(Width), nameof(Mask), nameof(DefaultContentAlignment), nameof(ContentAlignment), nameof(Height), nameof(MinHeight), nameof(MaxHeight),
            nameof(GridUIItem.FilterString), nameof(GridUIItem.ShowGroupPanel), nameof(GridUIItem.AllowGrouping), nameof(GridUIItem.AllowColumnFiltering), nameof(GridUIItem.AllowSorting), nameof(GridUIItem.ShowCheckBoxSelectorColumn), nameof(GridUIItem.ShowColumnHeaders), nameof(GridUIItem.ShowIndicator), nameof(GridUIItem.HasSummaries), nameof(GridUIItem.ShowFilterPanelMode), nameof(GridUIItem.ShowAutoFilterRow), nameof(GridUIItem.VerticalScrollbarVisibility), nameof(GridUIItem.HorizontalScrollbarVisibility), "UpdateDuringEdit", "ShowInColumnChooser", nameof(GridUIItem.SettingsKeyName), nameof(GridUIItem.UseCustomSelectionChanged),
            nameof(HelpTopic), nameof(TabUIItem.SelectedTabName), "ImageSource", nameof(ErrorMessage), nameof(ThemeColor), "IsEnabled", nameof(TabHeader)};

        /// <summary>
        /// Attributes that descendants inherit; their changes are raised through
        /// FirePropertyChangedWithChildren.
        /// </summary>
        private static string[] HierarchicalProperties = { nameof(IsReadOnly), nameof(IsVisible), nameof(ThemeColor) };

        /// <summary>
        /// Attributes whose change also invalidates derived properties; VisibleName drives
        /// FormattedLabel.
        /// </summary>
        private static Dictionary<string, List<string>> RelatedProperties = new Dictionary<string, List<string>>
        {
            { nameof(VisibleName) , new List<string>{nameof(FormattedLabel) } }
        };

        /// <summary>
        /// Checks only the attribute name against the whitelist.
        /// </summary>
        private bool IsModifiableProperty(string attribute, Type type)
        {
            return ModifiableProperties.Contains(attribute);
        }

        private bool IsHierarchicalProperty(string attribute)
        {
            return HierarchicalProperties.Contains(attribute);
        }

        private List<string> GetRelatedProperties(string attribute)
        {
            if (RelatedProperties.TryGetValue(attribute, out List<string> value))
            {
                return value;
            }
            return null;
        }

        public bool HasRegisteredModifiers { get; set; }

        /// <summary>
        /// Delegate for CanModifyAttribute and ModifyAttribute; cleared in Dispose.
        /// </summary>
        public IAttributeModificationSubscriber RelatedAttributeModificationSubscriber { get; set; }

        /// <summary>
        /// Allowed by default when no delegate is set.
        /// </summary>
        public virtual bool CanModifyAttribute(Dictionary<string, object> parameters)
        {
            return RelatedAttributeModificationSubscriber?.CanModifyAttribute(parameters) ?? true;
        }

        /// <summary>
        /// An attribute that is not whitelisted returns false; a whitelisted one returns true even
        /// when no delegate exists and nothing changes. With a delegate, parameters must be
        /// non-null because "Source" is written into it. If the delegate handles the change, the
        /// method stops. Otherwise a UIMetadata under "UIMetadata" replaces the field directly,
        /// bypassing the setter, so only that attribute (down to the children if it is
        /// hierarchical) and its related properties are raised instead of a full refresh.
        /// </summary>
        public virtual bool ModifyAttribute(string attribute, object value, Dictionary<string, object> parameters)
        {
            if (!IsModifiableProperty(attribute, value?.GetType()))
            {
                return false;
            }

            if (RelatedAttributeModificationSubscriber != null)
            {
                parameters["Source"] = this;
                if (RelatedAttributeModificationSubscriber.ModifyAttribute(attribute, value, parameters))
                {
                    return true;
                }
                if (parameters.TryGetValue("UIMetadata", out object metadata))
                {
                    if (metadata is UIMetadata uiMetadata)
                    {
                        this.uIMetadata = uiMetadata;
                        if (IsHierarchicalProperty(attribute))
                        {
                            FirePropertyChangedWithChildren(attribute);
                        }
                        else
                        {
                            FirePropertyChanged(attribute);
                        }
                        GetRelatedProperties(attribute)?.ForEach(prop => FirePropertyChanged(prop));
                    }
                }
            }
            return true;
        }
    }
}
