namespace Lorvomex.GraphQL.ClientApi
{
    using System.ComponentModel;

    /// <summary>
    /// Element Rachunek bankowy
    /// </summary>
    [Description("Element Rachunek bankowy")]
    public class TRachunekBankowyV2
    {
        /// <summary>
        /// Typy rachunków własnych
        /// 0 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej służący do dokonywania rozliczeń z tytułu nabywanych przez ten bank lub tę kasę wierzytelności pieniężnych
        /// 1 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej wykorzystywany przez ten bank lub tę kasę do pobrania należności od nabywcy towarów lub usługobiorcy za dostawę towarów lub świadczenie usług, potwierdzone fakturą, i przekazania jej w całości albo części dostawcy towarów lub usługodawcy
        /// 2 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej prowadzony przez ten bank lub tę kasę w ramach gospodarki własnej, niebędący rachunkiem rozliczeniowym
        /// </summary>
        [Description("Typy rachunków własnych\r\n0 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej służący do dokonywania rozliczeń z tytułu nabywanych przez ten bank lub tę kasę wierzytelności pieniężnych\r\n1 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej wykorzystywany przez ten bank lub tę kasę do pobrania należności od nabywcy towarów lub usługobiorcy za dostawę towarów lub świadczenie usług, potwierdzone fakturą, i przekazania jej w całości albo części dostawcy towarów lub usługodawcy\r\n2 - Rachunek banku lub rachunek spółdzielczej kasy oszczędnościowo-kredytowej prowadzony przez ten bank lub tę kasę w ramach gospodarki własnej, niebędący rachunkiem rozliczeniowym")]
        public int? RachunekWlasnyBanku { get; set; }
        
        /// <summary>
        /// Opis rachunku
        /// </summary>
        [Description("Opis rachunku")]
        public string OpisRachunku { get; set; }

        /// <summary>
        /// Pełny numer rachunku w standardzie NRB
        /// </summary>
        [Description("Pełny numer rachunku w standardzie NRB")]
        public string NrRbpl { get; set; }

        /// <summary>
        /// Pełny numer rachunku zagranicznego
        /// </summary>
        [Description("Pełny numer rachunku zagranicznego")]
        public string NrRbZagr { get; set; }

        /// <summary>
        /// Kod SWIFT banku
        /// </summary>
        [Description("Kod SWIFT banku")]
        public string Swift { get; set; }

        /// <summary>
        /// Nazwa banku
        /// </summary>
        [Description("Nazwa banku")]
        public string NazwaBanku { get; set; }
    }
}
