/*
 * Holds the settings of one UI metadata node as typed properties, mostly nullable so an absent
 * attribute is told apart from an explicit value; option objects, arrays of decorations,
 * summaries, modifiers and parameters, and a nested UIMetadata of defaults carry the node's child
 * elements.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ApplicationLayer.DTO
{
    /// <summary>
    /// One node of a form's UI metadata read into an object: each attribute of the node sets the
    /// property of its name, child elements the option objects. A property stays null where the
    /// node does not give it, so the renderer's defaults apply. NodeName and NodeIndex are set by
    /// the reader (the element's name and position).
    /// </summary>
    public class UIMetadata
    {
        public string NodeName { get; set; }

        public int NodeIndex { get; set; }

        /// <summary>
        /// Nullable, so a missing attribute gives null while an explicit None still reaches the
        /// property as HyperlinkType.None.
        /// </summary>
        public HyperlinkType? HyperlinkType { get; set; }

        /// <summary>
        /// Same pattern as HyperlinkType: null when absent, CodeEditorType.None when given as None.
        /// </summary>
        public CodeEditorType? CodeEditor { get; set; }

        /// <summary>
        /// Not nullable, unlike the two enums above: a node without it gets the first member, None
        /// (value 0), so absent and None look the same.
        /// </summary>
        public DateEditStyleSettings DateEditStyleSettings { get; set; }

        public DropDownListOptions DropDownListOptions { get; set; }

        public GroupOptions GroupOptions { get; set; }

        public IconOptions IconOptions { get; set; }

        /// <summary>
        /// Each of these arrays is null unless a child element of the node set it.
        /// </summary>
        public GridDecorationDTO[] Decorations { get; set; }

        public GridDecorationDTO[] LabelDecorations { get; set; }

        public GridDecorationDTO[] ValueDecorations { get; set; }

        public ColumnSummary[] ColumnSummaries { get; set; }

        public AttributeModifier[] AttributeModifiers { get; set; }

        public Parameter[] ModifierParameters { get; set; }

        /// <summary>
        /// Starts true, so it stays on unless the node turns it off; the plain bools without an
        /// initializer start false, so for them a missing attribute is the same as false.
        /// </summary>
        public bool Trim { get; set; } = true;

        /// <summary>
        /// The form runs the node's update on new data as soon as it is made (a new record, before it is saved).
        /// </summary>
        public bool UpdateOnNewOperation { get; set; }

        /// <summary>
        /// The item is shown in the header of the expander that holds it, not in its body.
        /// </summary>
        public bool ShowInExpanderHeader { get; set; }

        /// <summary>
        /// The defaults the node gives its items.
        /// </summary>
        public UIMetadata UIDefaultMetadata { get; set; }

        /// <summary>
        /// Alignment and the other layout values typed as strings hold the node's text as it is.
        /// </summary>
        public string Alignment { get; set; }

        public bool? AllowCalculator { get; set; }

        public bool? AllowColumnFiltering { get; set; }

        public bool? AllowGrouping { get; set; }

        public bool? AllowSorting { get; set; }

        public bool? AutoNewRow { get; set; }

        public string BackgroundColor { get; set; }

        public string ButtonsAlignment { get; set; }

        public bool? CancelOnCloseByDefault { get; set; }

        public int? CheckBoxSelectorColumnWidth { get; set; }

        public int? CheckedValue { get; set; }

        public int? Column { get; set; }

        public int? ColumnCount { get; set; }

        public int? ColumnsSpacing { get; set; }

        public string ColumnsWidth { get; set; }

        public string ContentAlignment { get; set; }

        public string CustomFieldsFor { get; set; }

        public bool? CustomSortMode { get; set; }

        /// <summary>
        /// Absolute, or relative to the enclosing item's data path; MergeMetadataService resolves
        /// the same attribute that way and, without it, places the item at its parent's path.
        /// </summary>
        public string DataXPath { get; set; }

        public string DefaultAlignment { get; set; }

        public string DefaultContentAlignment { get; set; }

        public string DefaultLabelAlignment { get; set; }

        public string DefaultLabelFormat { get; set; }

        public string DefaultMaxWidth { get; set; }

        public string DefaultMinWidth { get; set; }

        public string Description { get; set; }

        public string EmptyRowColumnName { get; set; }

        public string ErrorMessage { get; set; }

        public string FilterString { get; set; }

        public bool? GroupExpanded { get; set; }

        public int? GroupIndex { get; set; }

        public bool? HandleDoubleClick { get; set; }

        /// <summary>
        /// Height is nullable, while MaxHeight and MinHeight below are plain doubles that start at
        /// 0 when the node gives none; the widths are strings.
        /// </summary>
        public double? Height { get; set; }

        public string HelpTopic { get; set; }

        public string HorizontalScrollbarVisibility { get; set; }

        public string HyperlinkAlternateName { get; set; }

        public string IconName { get; set; }

        public string ImageFieldName { get; set; }

        public string ImageSetName { get; set; }

        public string ImageSource { get; set; }

        public bool? IsBorderVisible { get; set; }

        public bool? IsEnabled { get; set; }

        public bool? IsFocused { get; set; }

        public bool? IsHeavy { get; set; }

        /// <summary>
        /// Plain bool: false when the node does not set it.
        /// </summary>
        public bool IsLabel { get; set; }

        public bool? IsLabelVisible { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Starts true, so a node is shown unless it says IsVisible false.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        public string ItemsPosition { get; set; }

        public string KeyFieldName { get; set; }

        public string KeyGestureDisplayText { get; set; }

        public string KeyGestureText { get; set; }

        public string LabelAlignment { get; set; }

        public string LabelFormat { get; set; }

        public bool? LargeCollectionMode { get; set; }

        public string Margin { get; set; }

        public string Mask { get; set; }

        public bool? MaskShowPlaceHolders { get; set; }

        public string MaskType { get; set; }

        public bool? MaskUseAsDisplayFormat { get; set; }

        /// <summary>
        /// 0 when not given, so a reader of it cannot tell an unset maximum from a zero one.
        /// </summary>
        public double MaxHeight { get; set; }

        public string MaxWidth { get; set; }

        public double MinHeight { get; set; }

        public string MinWidth { get; set; }

        public int? MultilineMaxLines { get; set; }

        /// <summary>
        /// Besides naming the item, MergeMetadataService builds the item-name path from it, falling
        /// back to the last step of DataXPath when it is empty.
        /// </summary>
        public string Name { get; set; }

        public string NullText { get; set; }

        public string OffLabel { get; set; }

        public string OnLabel { get; set; }

        /// <summary>
        /// Null when not given, kept apart from an explicit 0.
        /// </summary>
        public int? Order { get; set; }

        public string ParametersPanelTemplate { get; set; }

        public string ParentFieldName { get; set; }

        public bool? PersistentState { get; set; }

        public string ResetEditorValue { get; set; }

        public bool? ScrollContent { get; set; }

        public string SelectedTabName { get; set; }

        public string SeparatorString { get; set; }

        public string SettingsKeyName { get; set; }

        public bool? ShouldMatchAvailableWidth { get; set; }

        public bool? ShowAlways { get; set; }

        public bool? ShowAutoFilterRow { get; set; }

        public bool? ShowCheckBoxSelectorColumn { get; set; }

        public bool? ShowColumnHeaders { get; set; }

        public bool? ShowCustomItems { get; set; }

        public string ShowFilterPanelMode { get; set; }

        public bool? ShowGroupPanel { get; set; }

        public bool? ShowInColumnChooser { get; set; }

        public bool? ShowIndicator { get; set; }

        public bool? ShowLabelOnToolbarButtons { get; set; }

        public bool? ShowLineNumbers { get; set; }

        public bool? ShowQuestionOnClose { get; set; }

        public bool? ShowSearchPanel { get; set; }

        public bool? ShowTabControlHeaderMenu { get; set; }

        /// <summary>
        /// Plain bool, false unless the node sets it, like IsReadOnly and IsLabel.
        /// </summary>
        public bool SizeToContent { get; set; }

        public bool? SmallToolbar { get; set; }

        public string SortFieldName { get; set; }

        public bool? StickyFocus { get; set; }

        public string Stretch { get; set; }

        public string Style { get; set; }

        public string SyntaxHighlighting { get; set; }

        public string TabContentCacheMode { get; set; }

        public string TabHeader { get; set; }

        public string ThemeColor { get; set; }

        public string TreeColumnFieldName { get; set; }

        /// <summary>
        /// Plain bool; UpdateDuringEditLatency next to it is an int that is 0 when not given.
        /// </summary>
        public bool UpdateDuringEdit { get; set; }

        public int UpdateDuringEditLatency { get; set; }

        /// <summary>
        /// Plain bool, unlike UseRowSharedSizeGroup further down, which is nullable.
        /// </summary>
        public bool UseColumnSharedSizeGroup { get; set; }

        public bool? UseCustomSelectionChanged { get; set; }

        public bool? UseDefaultAlternateRowStyle { get; set; }

        public bool? UseRowSharedSizeGroup { get; set; }

        /// <summary>
        /// Null when not given, so a false in the node is kept apart from no setting.
        /// </summary>
        public bool? UseUserSettings { get; set; }

        public string ValueInsteadOfASpace { get; set; }

        public string VerticalScrollbarVisibility { get; set; }

        public string VisibleName { get; set; }

        /// <summary>
        /// String like MinWidth and MaxWidth, so it carries whatever the node's attribute text is.
        /// </summary>
        public string Width { get; set; }

    }
}
