namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Sposób ujmowania</b>
    /// </summary>
    public enum RegisterMethod : short
    {
        /// <summary>
        /// <b>Memoriałowe</b>
        /// </summary>
        Accrual = 1,

        /// <summary>
        /// <b>Kasowe</b>
        /// </summary>
        Cash = 2
    }
}
