namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Typ stawki VAT</b>
    /// </summary>
    public enum VatRateType : short
    {
        /// <summary>
        /// <b>Zerowa</b>
        /// </summary>
        STVAT_ZEROWA = 3,

        /// <summary>
        /// <b>Zwolniona</b>
        /// </summary>
        STVAT_ZWOLNIONE = 4, //t_stawkaVAT.w_stId

        /// <summary>
        /// <b>Użytkownika</b>
        /// </summary>
        STVAT_UZYTKOWNIKA = 5, //t_stawkaVAT.w_stId

        /// <summary>
        /// <b>Niepodlegająca</b>
        /// </summary>
        STVAT_NIEPODLEGA = 7, //t_stawkaVAT.w_stId

        /// <summary>
        /// <b>Podstawowa</b>
        /// </summary>
        STVAT_PODSTAWOWA = 10,

        /// <summary>
        /// <b>Obniżona 1</b>
        /// </summary>
        STVAT_OBNIZONA_1 = 11,

        /// <summary>
        /// <b>Obniżona 2</b>
        /// </summary>
        STVAT_OBNIZONA_2 = 12
    }
}
