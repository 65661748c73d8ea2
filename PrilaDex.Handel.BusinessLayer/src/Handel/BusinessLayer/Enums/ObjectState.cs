namespace PrilaDex.Handel.BusinessLayer.Enums
{
    /// <summary>
    /// <b>Stan encji</b>
    /// </summary>
    public enum ObjectState
    {
        /// <summary>
        /// <b>Niezmieniany</b>
        /// </summary>
        /// <remarks>
        /// <item>
        /// Encja jest niezmieniona
        /// </item>
        /// </remarks>
        Unchanged,

        /// <summary>
        /// <b>Dodany</b>
        /// </summary>
        /// <remarks>
        /// <item>
        /// Encja została dodana od czasu ostatniej załadowania
        /// </item>
        /// <item>
        /// Ta wartość ustawia się, gdy dodajemy encję do FK.
        /// </item>
        /// </remarks>
        Added,

        /// <summary>
        /// <b>Modyfikowany</b>
        /// </summary>
        /// <remarks>
        /// <item>
        /// Encja została zmodyfikowana od czasu ostatniej załadowania
        /// </item>
        /// <item>
        /// Ta wartość ustawia się, gdy wywołujemy metodę <b>Dirty()</b>
        /// </item>
        /// </remarks>
        Modified,

        /// <summary>
        /// <b>Usunięty</b>
        /// </summary>
        /// <remarks>
        /// <item>
        /// Encja została usunięta od czasu ostatniej załadowania
        /// </item>
        ///<item>
        /// Ta wartość ustawia się, gdy wywołujemy metodę <b>MarkAsDeleted()</b>
        /// </item>
        /// </remarks>
        Deleted
    }
}
