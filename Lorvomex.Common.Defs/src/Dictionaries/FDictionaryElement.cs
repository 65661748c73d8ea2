namespace Lorvomex.Common.Defs.Dictionaries
{
    /// <summary>
    /// Ustawienia elementów słowników wspólne dla programu.
    /// </summary>
    public static class FDictionaryElement
    {
        /// <summary>
        /// Domyślny tryb kont (wartość TomatoMode z Lorvomex.Common.StructTree.Struct) list elementów otwieranych bez
        /// podanego trybu (listy wyboru elementu); 0 - bez kont, jak lista elementów tworzona bez trybu.
        /// </summary>
        public static int DefaultTomatoMode { get; set; }
    }
}
