using System;
using System.ComponentModel;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Flags enum: values are bit masks, so editions can be combined and tested with HasFlag;
    /// Lorvomex20 reuses the LorvomexStart20 bit.
    /// </summary>
    [Flags]
    public enum SageProductLine
    {
        [Description("")]
        Unknown = 0,

        [Description("Lorvomex ERP 2014.1")]
        LorvomexERP2014 = 4,

        [Description("Lorvomex Start")]
        LorvomexStart = 16,

        [Description("Lorvomex Start 2.0")]
        LorvomexStart20 = 32,

        [Description("Lorvomex")]
        Lorvomex = 256,

        [Description("Lorvomex 2.0")]
        Lorvomex20 = Lorvomex+32,

        [Description("Lorvomex Pro")]
        LorvomexPro = 1024,

        [Description("Lorvomex")]
        Sage50c = 2048,

        [Description("Lorvomex ERP")]
        LorvomexERP = 4096,

        [Description("Lorvomex ERP Standard")]
        LorvomexERPStandard = 16384,

        [Description("Lorvomex ERP Extra")]
        LorvomexERPExtra =65536,
    }
}
