namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Zakres numeracji dokumentów</b>
    /// </summary>
    public enum NumerationPeriodType : short
    {
        /// <summary>
        /// <b>Stała</b>
        /// <remarks><item>Dokumenty numerowane jedną liczbą całkowitą 1..2147483647</item></remarks>
        /// </summary>
        Permanent = 0,

        /// <summary>
        /// <b>Roczna</b>
        /// <remarks>
        /// <item>Dokumenty numerowane dwoma liczbami całkowitymi:</item>
        /// <item>1. nr roku:2016</item>
        /// <item>2. nr dokumentuLp.</item>
        /// </remarks>
        /// </summary>
        Annual = 1,

        /// <summary>
        /// <b>Miesięczna</b>
        /// <remarks>
        /// <item>Dokumenty numerowane trzema liczbami:</item>
        /// <item>1. nr roku:2016</item>
        /// <item>2. nr miesiącaLp.</item>
        /// <item>3. nr dokumentuLp.</item>
        /// </remarks>
        /// </summary>
        Monthly = 2,

        /// <summary>
        /// <b>Dzienna</b>
        /// <remarks>
        /// <item>Dokumenty numerowane czterema liczbami:</item>
        /// <item>1. nr roku:2016</item>
        /// <item>2. nr miesiącaLp.</item>
        /// <item>3. nr dniaLp.</item>
        /// <item>4. nr dokumentuLp.</item>
        /// </remarks>
        /// </summary>
        Daily = 3
    }
}
