using SageDynamicDataAccess = PrilaDex.App.Interfaces.DynamicDataAccess;

using System.Windows.Data;

namespace PrilaDex.App.Interfaces.DynamicDataAccess
{
    /// <summary>
    /// Describes one grid column on top of its field name and type.
    /// </summary>
    public interface IColumnDynamicPropertyData : IDynamicPropertyData
    {
        /// <summary>
        /// Gets or sets the fixed width.
        /// </summary>
        /// <value><c>true</c> if the width is fixed; otherwise, <c>false</c>.</value>
        bool FixedWidth { get; set; }

        /// <summary>
        /// Gets or sets column header text.
        /// </summary>
        /// <value>The header text.</value>
        string HeaderText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [fixed column].
        /// </summary>
        /// <value><c>true</c> if [fixed column]; otherwise, <c>false</c>.</value>
        bool FixedColumn { get; set; }

        /// <summary>
        /// Gets or sets the content converter.
        /// </summary>
        /// <value>The content converter.</value>
        IValueConverter ContentConverter { get; set; }

        /// <summary>
        /// Gets or sets the descriptiona alias (header) converter.
        /// </summary>
        /// <value>The header converter.</value>
        IValueConverter HeaderConverter { get; set; }

        /// <summary>
        /// Decorations applied to the cells of this column.
        /// </summary>
        SageDynamicDataAccess.GridDecorationDTO[] ColumnDecorations { get; set; }

        /// <summary>
        /// False hides the column.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets columnn header tooltip.
        /// </summary>
        /// <value>The header tooltip.</value>
        string HeaderTooltip { get; set; }

        /// <summary>
        /// Gets or sets search scope.
        /// </summary>
        /// <value>Whether the column is included in the search panel.</value>
        bool? IncludeInSerachPanel { get; set; }

        /// <summary>
        /// Position of this column in the sort order; null means it is not sorted.
        /// </summary>
        int? SortIndex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [sort desc].
        /// </summary>
        /// <value><c>true</c> if [sort desc]; otherwise, <c>false</c>.</value>
        bool SortDesc { get; set; }

        /// <summary>
        /// Gets or sets the format string.
        /// </summary>
        /// <value>The format string.</value>
        string FormatString { get; set; }

        /// <summary>
        /// Whether the column filters by text.
        /// </summary>
        bool UseTextFilterMode { get; set; }
        /// <summary>
        /// Cell template name for this column.
        /// </summary>
        string ColumnCellTemplate { get; set; }

        /// <summary>
        /// Gets or sets the horizolal alignment.
        /// </summary>
        /// <value>The horizolal alignment.</value>
        string HorizontalAlignment { get; set; }

        /// <summary>
        /// Field used when sorting by this column, in place of the field it displays.
        /// </summary>
        string SortFieldName { get; set; }
        /// <summary>
        /// Whether the column is listed in the column chooser.
        /// </summary>
        bool ShowInColumnChooser { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom column.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is custom column; otherwise, <c>false</c>.
        /// </value>
        bool IsCustomField { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is readonly.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is readonly; otherwise, <c>false</c>.
        /// </value>
        bool ReadOnly { get; set; }
        /// <summary>
        /// Column width; null leaves the width unset.
        /// </summary>
        double? Width { get; set; }
    }
}
