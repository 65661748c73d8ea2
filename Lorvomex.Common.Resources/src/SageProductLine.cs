/*
 * Lists product lines as bit flags, each named line on its own bit, with a display name in its
 * Description attribute, so several lines can be combined in one value and tested with bitwise
 * operations.
 */
using System;
using System.ComponentModel;

namespace Lorvomex.Common.Resources
{
    [Flags]
    public enum SageProductLine
    {
        [Description("Linia nieznana!")]
        Unknown = 0,
        [Description("Lorvomex ERP 2014.1")]
        LorvomexERP2014 = 1 << 2,
        /// <summary>
        /// Lines combine by adding their bits, e.g. LorvomexStart | Lorvomex gives 16 + 256 = 272.
        /// </summary>
        [Description("Lorvomex Start")]
        LorvomexStart = 1 << 4,
        [Description("Lorvomex")]
        Lorvomex = 1 << 8,
        [Description("Lorvomex Pro")]
        LorvomexPro = 1 << 10,
        /// <summary>
        /// Sage50c and LorvomexERP share the Lorvomex description, so a description alone cannot tell
        /// them apart.
        /// </summary>
        [Description("Lorvomex")]
        Sage50c = 1 << 11,
        [Description("Lorvomex")]
        LorvomexERP = 1 << 12,
        [Description("Lorvomex ERP Standard")]
        LorvomexERPStandard = 1 << 14,
        [Description("Lorvomex ERP Extra")]
        LorvomexERPExtra = 1 << 16,
        [Description("Kadry i Płace")]
        PayrollAndHR = 1 << 18,
    }
}
