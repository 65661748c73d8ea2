/*
 * Turns the string stored in a grid cell into the list of checked values for a drop-down editor.
 * The first bound value must be the cell data itself, and the row and column are resolved from it.
 * The column's drop-down reports whether its value member is an integer type, so
 * ListSerializationHelper can parse the items as numbers or keep them as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    public class CheckedDropValueConverter : IMultiValueConverter
    {
        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value[0] is EditGridCellData gridCellData)
            {
                var gridRow = gridCellData.GridRow();
                // Comparing with false makes a null row fall through the same way as a disposed
                // one.
                if (gridRow?.IsDisposed == false)
                {
                    var gridColumn = gridCellData.GridColumn();
                    if (gridColumn != null) 
                    {
                        if (gridColumn.DropDown is IValueMemberTypeProvider drop)
                        {
                            // A field value that is not a string becomes null here, and ToList
                            // decides what null yields.
                            var valuesStr = gridRow[gridColumn.FieldName] as string;
                            var isValueMemberInt = drop.ValueMemberType.IsInteger();
                            return ListSerializationHelper.ToList(valuesStr, isValueMemberInt);
                        }
                    }
                }
            }

            // Every failed lookup ends with a new empty list rather than null, so the editor
            // always gets a list to bind to.
            return new List<object>();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
