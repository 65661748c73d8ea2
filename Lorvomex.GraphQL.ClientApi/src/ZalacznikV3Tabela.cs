namespace Lorvomex.GraphQL.ClientApi
{
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Tabele
    /// </summary>
    [Description("Tabele")]
    public class ZalacznikV3Tabela
    {
        /// <summary>
        /// Dane opisowe dotyczące tabeli
        /// </summary>
        [Description("Dane opisowe dotyczące tabeli")]
        public ICollection<ZalacznikV3MetaDane> MetaDane { get; set; }

        /// <summary>
        /// Opis
        /// </summary>
        [Description("Opis")]
        public string Opis { get; set; }

        /// <summary>
        /// Nagłówek tabeli
        /// </summary>
        [Description("Nagłówek tabeli")]
        public ICollection<ZalacznikV3TabelaNaglowekKolumna> Naglowek { get; set; }

        /// <summary>
        /// Wiersze tabeli
        /// </summary>
        [Description("Wiersze tabeli")]
        public ICollection<ZalacznikV3TabelaWiersz> Wiersz { get; set; }

        /// <summary>
        /// Podsumowania tabeli
        /// </summary>
        [Description("Podsumowania tabeli")]
        public ICollection<string> Suma { get; set; }
    }
}
