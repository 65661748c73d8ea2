namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Rodzaj zaokrąglenia</b>
    /// </summary>
    public enum Roundings : short
    {
        /// <summary>
        /// <b>Do jednego i do tysięcy</b>
        /// </summary>
        ToOneThenThousend = 0,

        /// <summary>
        /// <b>Tysięczne</b>
        /// </summary>
        ToOneThousandth = 1,

        /// <summary>
        /// <b>Setne</b>
        /// </summary>
        ToOneHundredth = 2,

        /// <summary>
        /// <b>Dziesiąte</b>
        /// </summary>
        ToOneTenth = 3,

        /// <summary>
        /// <b>Do jedności całkowitych</b>
        /// </summary>
        ToOne = 4,

        /// <summary>
        /// <b>Do dziesiątek</b>
        /// </summary>
        ToTen = 5,

        /// <summary>
        /// <b>Do setek</b>
        /// </summary>
        ToHunderd = 6
    }
}
