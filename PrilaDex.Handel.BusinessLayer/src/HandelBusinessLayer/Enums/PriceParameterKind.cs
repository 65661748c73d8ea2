namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Rodzaj parametru ceny</b>
    /// </summary>
    ///  /// <remarks>
    /// <item>Wykorzystuje się tylko wtedy gdy rodzaj parametru ceny np. używanego przez artykuł jest ustawiony w parametrach magazynu na wartość Domyślny. </item>
    /// </remarks>
    public enum PriceParameterKind : short
    {
        ///<summary>
        /// <b>Parametr ceny nie istnieje</b>
        ///</summary>
        None = 0,

        ///<summary>
        /// <b>Marża</b>
        /// <remarks>
        /// <item> Marża = % Wyliczona z parametru z * 100</item>
        /// <item> Cena bazowa = Cena sprzedaży / ( 1 + marża)</item>
        /// </remarks>
        ///</summary>
        Margin = 1,

        ///<summary>
        /// <b>Narzut</b>
        /// <remarks>
        /// <item> Narzut = Cena sprzedaży - Cena zakupu w PLN</item>
        /// <item> Cena bazowa = Cena zakupu w PLN + narzut</item>
        /// </remarks>
        ///</summary>
        Markup = 2
    }

}
