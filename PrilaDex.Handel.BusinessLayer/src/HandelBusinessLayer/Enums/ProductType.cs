using System.ComponentModel;

namespace PrilaDex.HandelBusinessLayer.Enums
{
    ///<summary>
    /// <b>Typ produktu</b>
    ///</summary>
    public enum ProductType : short
    {
        /// <summary>
        /// <b>Artykuł</b>
        /// <remarks>
        /// <item>Tabela PRD</item>
        /// </remarks>
        /// </summary>
        [Description("Artykuł")]
        Article = 0,

        /// <summary>
        /// <b>Usługa</b>
        /// <remarks>
        /// <item>Tabela PRD</item>
        /// </remarks>
        /// </summary>
        [Description("Usługa")]
        Service = 1,

        /// <summary>
        /// <b>Zestaw Bez Podanej Ceny</b>
        /// <remarks>
        /// <item>Tabela PRD</item>
        /// </remarks>
        /// </summary>
        [Description("Zestaw")]
        SetWithoutPrice = 2,

        /// <summary>
        /// <b>Zestaw Z Podaną Ceną</b>
        /// <remarks>
        /// <item>Tabela PRD</item>
        /// </remarks>
        /// </summary>
        [Description("Komplet")]
        SetWithPrice = 3,

        /// <summary>
        /// <b>Usługa marża</b>
        /// <remarks>
        /// <item>Tabela PRD</item>
        /// </remarks>
        /// </summary>
        [Description("Usługa marża")]
        MarginService = 4,

        /// <summary>
        /// <b>Opakowanie</b>
        /// <remarks>
        /// <item>Tabela PRD</item>
        /// </remarks>
        /// </summary>
        [Description("Opakowanie")]
        Packaging = 5
    }
}
