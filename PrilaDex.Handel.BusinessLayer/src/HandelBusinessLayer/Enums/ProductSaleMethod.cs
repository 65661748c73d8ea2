using System.ComponentModel;

namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Sposób przyporządkowywania dostaw w przypadku wydań bez wskazania dostaw</b>
    /// </summary>
    public enum ProductSaleMethod : short
    {
        /// <summary>
        /// <b>FIFO</b>
        /// <remarks>
        /// <item>Dostawy przyporządkowywane w kolejności od najstarszej do najmłodszej (według daty, w drugiej kolejności: Id)</item>
        /// </remarks>
        /// </summary>
        [Description("FIFO")]
        FIFO = 0,

        /// <summary>
        /// <b>LIFO</b>
        /// <remarks>
        /// <item>Dostawy przyporządkowywane w kolejności od najmłodszej do najstarszej (według daty, w drugiej kolejności: Id)</item>
        /// </remarks>
        /// </summary>
        [Description("LIFO")]
        LIFO = 1
    }
}
