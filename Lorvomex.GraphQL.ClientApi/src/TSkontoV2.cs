namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Element Skonto
    /// </summary>
    [Description("Element Skonto")]
    public class TSkontoV2
    {
        /// <summary>
        /// Warunki, które nabywca powinien spełnić aby skorzystać ze skonta<br />Typ znakowy ograniczony do 256 znaków<br />Minimum length: 1.<br />Maximum length: 256.
        /// </summary>
        [Description("Warunki, które nabywca powinien spełnić, aby skorzystać ze skonta\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string WarunkiSkonta { get; set; }

        /// <summary>
        /// Wysokość skonta<br />Typ znakowy ograniczony do 256 znaków<br />Minimum length: 1.<br />Maximum length: 256.
        /// </summary>
        [Description("Wysokość skonta\r\nTyp znakowy ograniczony do 256 znaków\r\nMinimum length: 1.\r\nMaximum length: 256.")]
        public string WysokoscSkonta { get; set; }
    }
}
