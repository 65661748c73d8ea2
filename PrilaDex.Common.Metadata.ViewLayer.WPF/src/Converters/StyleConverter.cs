/*
 * Builds a WPF Style from the label or value decorations in a UIItem's UI metadata. The array
 * overload takes the UIItem from values[0]'s DataContext and gets the base style either directly
 * or by resource lookup, then calls the typed overload. That overload turns each decoration whose
 * type parses as a GridCellDecorationKind into a setter from GridStyleHelper.AssignStyleSetter.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using PrilaDex.Common.Controls.Helpers;
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Converters
{
    /// <summary>
    /// Converts Decorations into a Style for the given context - values[0]. Style, typeof(Label)
    /// </summary>
    public class StyleConverter
    {
        /// <summary>
        /// Converts Decorations into a Style for the given context - values[0], BasedOn Style and typeof(Label)
        /// </summary>
        public Style ConvertDecorationsToStyle(object[] values, bool isLabel)
        {
            var context = (values[0] as FrameworkElement)?.DataContext as UIItem;

            Style basedOn;

            // With three values, values[1] is the base style itself. Otherwise, values[1] is an
            // element in which the resource key values[2] is looked up, and a missing resource
            // gives no base style.
            if (values.Length == 3)
            {
                basedOn = values[1] as Style;
            }

            else
            {
                basedOn = (values[1] as FrameworkElement)?.TryFindResource(values[2]) as Style;
            }

            return ConvertDecorationsToStyle(context, values[0]?.GetType(), basedOn, isLabel);
        }

        /// <summary>
        /// Converts Decorations into a Style for the given context, BasedOn Style and typeof(Label)
        /// </summary>
        public Style ConvertDecorationsToStyle(UIItem item, Type targetType, Style basedOn, bool isLabel)
        {
            var style = targetType == null ? new Style { BasedOn = basedOn } : new Style(targetType, basedOn);

            // Even with no item or no target type, a Style with the base style set is returned, so
            // this method never returns null.
            if (item == null || targetType == null) return style;

            GridDecorationDTO[] decorations;
            if (isLabel)
            {
                decorations = item.UIMetadata?.LabelDecorations;
            }
            else
            {
                decorations = item.UIMetadata?.ValueDecorations;
            }

            if (decorations == null) return style;

            var convertFromString = new BrushConverter();

            foreach (var gridDecoration in decorations)
            {
                // Decorations whose type string is not a GridCellDecorationKind name are skipped.
                // Enum.TryParse here is case-sensitive and also accepts numeric strings.
                if (Enum.TryParse(gridDecoration.DecorationType, out GridCellDecorationKind decorationKind))
                {
                    Brush color;

                    // A null color still produces a setter, with a null brush.
                    if (gridDecoration.Color == null)
                    {
                        color = null;
                    }
                    else
                    {
                        color = (Brush)convertFromString.ConvertFromString(gridDecoration.Color);
                    }

                    var setter = GridStyleHelper.AssignStyleSetter(decorationKind, color);
                    style.Setters.Add(setter);
                }
            }

            return style;
        }
    }
}
