using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Metadata.API.DTO;

namespace PrilaDex.Common.Metadata.ApplicationLayer.DTO
{
    /// <summary>
    /// The DropDownListOptions element of a list item's UI metadata: the list's columns, filters,
    /// sorting and behaviour.
    /// </summary>
    public class DropDownListOptions
    {
        public System.Collections.Generic.List<DropDownColumn> Columns { get; set; }

        /// <summary>
        /// Filter expressions over the list items (the texts of the Filter elements).
        /// </summary>
        public PrilaDex.Common.Metadata.API.Metadata.Filter[] Filters { get; set; }

        public string SortByField { get; set; }

        public string NextFieldName { get; set; }

        public string ItemTemplate { get; set; }

        public string FilterPanelTemplate { get; set; }

        public string EmptyRowText { get; set; }

        public string CacheId { get; set; }

        public string ImageSetName { get; set; }

        public string ImageFieldName { get; set; }

        public double PopupMinWidth { get; set; }

        public bool? IsTextEditable { get; set; }

        public bool? AutoPopup { get; set; }

        public bool? ShowEmptyRow { get; set; }

        public bool? AllowUnlistedValue { get; set; }

        public bool? ReloadDataSourceOnPopupOpen { get; set; }

        public bool? LazyLoadingOnPopupOpen { get; set; }

        public bool? ValidateOnTextInput { get; set; }

        public bool? ShowSearchSettingsButton { get; set; }

        public bool? ShowRefreshDataSourceButton { get; set; }

        public bool? FastUpdateMode { get; set; }

        public GridDecorationDTO[] Decorations { get; set; }
    }

    /// <summary>
    /// The layout of a group's columns.
    /// </summary>
    public class GroupOptions
    {
        public GroupColumn[] Columns { get; set; }
    }

    public class GroupColumn
    {
        /// <summary>
        /// The position of the column in the group (0 first).
        /// </summary>
        public int Index { get; set; }

        public string SharedSizeName { get; set; }

        public string MaxWidth { get; set; }

        public string Width { get; set; }

        public string MinWidth { get; set; }
    }

    /// <summary>
    /// Where an item's icon comes from: an image set and the field naming the image.
    /// </summary>
    public class IconOptions
    {
        public string ImageSetName { get; set; }

        public string ImageFieldName { get; set; }
    }

    /// <summary>
    /// A summary shown under a grid column.
    /// </summary>
    public class ColumnSummary
    {
        public string FieldName { get; set; }
    }

    /// <summary>
    /// Sets a UI attribute of an item from a condition: ValueIfTrue when the expression over the
    /// data holds, ValueIfFalse otherwise.
    /// </summary>
    public class AttributeModifier
    {
        public string AttributeName { get; set; }

        public string Expression { get; set; }

        public string ValueIfTrue { get; set; }

        public string ValueIfFalse { get; set; }

        /// <summary>
        /// The layout (of a layout manager) the modifier belongs to; none for all layouts.
        /// </summary>
        public string LayoutName { get; set; }
    }

    public enum HyperlinkType
    {
        None,
        Standard,
        Web,
        EMail,
    }

    public enum CodeEditorType
    {
        None,
        GenericSQL,
    }

    public enum DateEditStyleSettings
    {
        None,
        DateEditCalendarStyleSettings,
        DateEditPickerStyleSettings,
        DateEditTimePickerStyleSettings,
        DateEditNavigatorWithTimePickerStyleSettings,
    }
}
