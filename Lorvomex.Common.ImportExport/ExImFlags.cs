using System;

namespace Lorvomex.Common.ImportExport
{
    /// <summary>
    /// Dane brane z pliku wymiany XML.
    /// </summary>
    [Flags]
    public enum ExImData
    {
        /// <summary>Słowniki (nagłówki słowników).</summary>
        Dictionary = 1,
        /// <summary>Słowniki jako rodzaje (kategorie) elementów - razem z Dictionary wnosi słownik.</summary>
        Category = 2,
        /// <summary>Zawartość słowników: ich elementy zapisane w pliku przy słowniku.</summary>
        CategoryContent = 4,
        /// <summary>Elementy zapisane w pliku bez słownika (eksport elementów).</summary>
        Elements = 8
    }

    /// <summary>
    /// Co import może utworzyć w bazie.
    /// </summary>
    [Flags]
    public enum ExImOptions
    {
        None = 0,
        /// <summary>Tworzy słownik, którego nie ma w bazie (jak CreateCategory).</summary>
        CreateDict = 1,
        /// <summary>Tworzy słownik (rodzaj elementów), którego nie ma w bazie (jak CreateDict).</summary>
        CreateCategory = 2,
        /// <summary>Tworzy elementy słownika, których nie ma w bazie.</summary>
        CreateCategoryContent = 4,
        /// <summary>
        /// Import elementów wskazany przez użytkownika: miejsce elementu (słownik) ustala obsługa ImportElement;
        /// bez tej opcji element, którego słownika nie ma w bazie, jest pomijany z błędem.
        /// </summary>
        ImportScenario = 8
    }
}
