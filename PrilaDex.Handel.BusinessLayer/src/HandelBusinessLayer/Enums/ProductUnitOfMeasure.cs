namespace PrilaDex.HandelBusinessLayer.Enums
{
    /// <summary>
    /// <b>Jednostka miary</b>
    /// </summary>
    public enum ProductUnitOfMeasure : short
    {
        /// <summary>
        /// <b>Nie wybrano</b>
        /// </summary>
        NotChoosed = 0,
        
        /// <summary>
        /// <b>Podstawowa</b>
        /// </summary>
        Record = 254,

        /// <summary>
        /// <b>Dodatkowa 1</b>
        /// </summary>
        Additional1 = 253,


        /// <summary>
        /// <b>Dodatkowa 2</b>
        /// </summary>        
        Additional2 = 252
    }
}
