namespace PrilaDex.Common.Interfaces.Enums;

/// <summary>
/// Visual decorations that can be applied to a grid cell.
/// </summary>
public enum GridCellDecorationKind
{
  Bold,
  Transparent,
  Italic,
  Color,
  Strikethrough,
  AlternateRowBackground,
  Unselectable,
  // Background colour of a cell (the grid style converters set it as the cell's background).
  Background,
  // A drop-down row whose dictionary item the list shows, with a condition the row must meet.
  ShowDictionaryItemInDropDownListAndCheckCondition,
}
