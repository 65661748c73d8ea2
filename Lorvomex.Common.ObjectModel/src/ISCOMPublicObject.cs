using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    //------------------------------------------------------------------------
    // Interfejs implementowany przez wszystkie eksportowane przez API obiekty
    //------------------------------------------------------------------------
    [ComVisible(true)]
    public interface ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);
    }
}
