/*
 * Picks the tooltip for a grid cell from the bound values in priority order. First comes a warning
 * or error validation message for the cell's field, then values[1] when values[4] is true, then a
 * read-only reason from GridDataRowHelper.IsReadOnlyEx, and otherwise values[1]. Input that is not
 * a cell, or a row that is not a GridDataRow, gives an empty string.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using MessageSeverity = PrilaDex.Common.Metadata.API.DTO.MessageSeverity;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class GridCellTooltipConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values[0] is EditGridCellData cellData)
            {
                var gridRow = cellData.GridRow();
                if (gridRow is GridDataRow dataRow)
                {
                    var cellMessage = dataRow.GetCellValidationStatus(cellData.Column.FieldName);
                    // Other severities fall through to the checks below, so only warnings and
                    // errors replace the tooltip.
                    if (cellMessage == MessageSeverity.Warning || cellMessage == MessageSeverity.Error)
                    {
                        return dataRow.GetCellValidationMessage(cellData.Column.FieldName);
                    }

                    bool mandatory;
                    // values[4] only counts when it is a bool. A true value returns values[1]
                    // before the read-only check, so a mandatory cell never shows a read-only
                    // reason, while false or a non-bool falls through.
                    switch (values[4])
                    {
                        case bool val:
                            mandatory = val;
                            if (mandatory == true)
                                // if mandatory because of metadata just show tooltip of the column
                                return values[1];
                            break;
                    }

                    var (isReadOnly, reason) =  GridDataRowHelper.IsReadOnlyEx(cellData.GridColumn(), dataRow);
                    
                    if (isReadOnly && !string.IsNullOrEmpty(reason))
                    {
                        return reason;
                    }

                    // no validation problem ==> show UIItem tooltip
                    return values[1];
                }
            }

            return "";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
