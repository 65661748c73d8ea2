using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Read-only; changes go through IStructures.ModifyStructure.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISComStructure : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage( out string errorMessage);
        
        IIdentifier StructureId { get; }

        /// <summary>
        /// Name is a lookup key in GetStructureByName.
        /// </summary>
        string Name { get; }

        string Description { get; }

    }
}
