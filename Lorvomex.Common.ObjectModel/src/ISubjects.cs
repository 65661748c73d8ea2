namespace Lorvomex.Common.ObjectModel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Groups the subject dictionaries: persons, employees, contractors and wares.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISubjects : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);

        /// <summary>
        /// Obiekt reprezentujący Osoby
        /// </summary>
        IPersons Persons { get; }

        /// <summary>
        /// Obiekt reprezentujący Pracowników
        /// </summary>
        IEmployees Employees { get; }

        /// <summary>
        /// Obiekt reprezentujący Kontrahentów
        /// </summary>
        IContractors Contractors { get; }

        /// <summary>
        /// Obiekt reprezentujący Towary
        /// </summary>
        IWares Wares { get; }
    }
}
