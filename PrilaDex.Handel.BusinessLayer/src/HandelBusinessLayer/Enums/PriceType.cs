namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Rodzaj ceny dostępnej w kartotece artykułu, zestawu na pozycji dokumentu</b>
    /// </summary>
    public enum PriceType : short
    {
        /// <summary>
        /// Codes start at 1, so a default value matches no type. The entries from 9 on are a
        /// currency price parameter, duty, excise, a quantity discount and currency rates.
        /// </summary>
        CenaA = 1,
        CenaB = 2,
        CenaC = 3,
        CenaD = 4,
        CenaIndywidualna = 5,
        CenaZakupu = 6,
        CenaZakupuWalutowa = 7,
        CenaBazowa = 8,
        ParametrCenyWalutowej = 9,
        Clo = 10,
        Akcyza = 11,
        UpustIlosciowy = 12,
        KursWalutySprzedazy = 13,
        KursWalutyZakupu = 14
    }
}
