namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Uniwersalny element służący do przechowywania zakresu dat
    /// </summary>
    [Description("Uniwersalny element służący do przechowywania zakresu dat")]
    public class ZakresDatV2
    {
        /// <summary>
        /// Data od
        /// </summary>
        [Description("Data od")]
        public DateTime? DataOd { get; set; }

        /// <summary>
        /// Data do
        /// </summary>
        [Description("Data do")]
        public DateTime? DataDo { get; set; }
    }
}
