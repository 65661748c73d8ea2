using System;
using System.Windows.Media;
using PrilaDex.Common.Interfaces.Enums;

namespace PrilaDex.Common.Controls.Helpers
{
    /// <summary>
    /// One decoration rule of a grid (row, cell or drop-down row): what it changes, with which
    /// colour, and the condition (a compiled delegate taking the row and giving a bool; null when the
    /// decoration always applies).
    /// </summary>
    public class ConditionalDecoration
    {
        public GridCellDecorationKind DecorationKind { get; set; }

        public Brush Color { get; set; }

        public Delegate Delegate { get; set; }

        /// <summary>
        /// For alternate row backgrounds: the field whose runs of equal values alternate, instead of
        /// single rows.
        /// </summary>
        public string GroupPropertyName { get; set; }
    }
}
