using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Read-only; use ModifyTypeRelation on IRelations to change the name or description.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
     public interface ISComRelationType : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);

        IIdentifier RelationTypeId { get; }

        /// <summary>
        /// Name is a lookup key in GetTypeRelation(string).
        /// </summary>
        string Name { get; }

        string Description { get; }

    }
}
