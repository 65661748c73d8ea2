namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Rodzaj rabatu</b>
    /// </summary>
    public enum DiscountKind : short
    {
        /// <summary>
        /// <b>Procentowy</b>
        /// </summary>
        Percent = 1,

        /// <summary>
        /// <b>Wartościowy</b>
        /// </summary>
        Value = 2
    }
}
