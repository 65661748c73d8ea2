namespace Lorvomex.Common.Clasifications.UI.Clasification
{
    /// <summary>
    /// Element drzewa wymiarowania: klucz rekordu klasyfikowanego (int albo Guid, jak klucz obcy klasyfikacji)
    /// i jego nazwa.
    /// </summary>
    public class TreeListElement
    {
        /// <summary>
        /// Klucz rekordu z tabeli typu klasyfikacji.
        /// </summary>
        public object Id { get; set; }

        /// <summary>
        /// Nazwa rekordu, pokazywana w kolumnach elementów drzewa.
        /// </summary>
        public string Name { get; set; }
    }
}
