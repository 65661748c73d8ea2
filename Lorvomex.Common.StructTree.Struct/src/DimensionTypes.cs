/*
 * Lists the kinds of value a dimension can hold, numbered explicitly so each name keeps its
 * integer.
 */
using System.Resources;

namespace Lorvomex.Common.StructTree.Struct
{
    public enum DimensionTypes
    {
        empty = 0,
        dict = 1,
        text = 2,
        date = 3,
        money = 4,
        logical = 5,
        numeric = 6,
        // do zostawiania bez zmian
        notusable = 7,

        numericInt = 8,
        numericShort = 9,
        numericFloat = 10,
    }
}
