using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Read-only view of a relation between Element1Id and Element2Id, with its type and validity
    /// period.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
     public interface ISComElementRelation : ISCOMPublicObject
    {
        /// <summary>
        /// Funkcja, używana w celu otrzymania opisu ostatniego błędu.
        /// </summary>
        /// <param name="errorMessage">Opis ostatniego błędu.</param>
        /// <returns>Rodzaj wyjątku.</returns>
        HResult GetLastErrorMessage(out string errorMessage);

        IIdentifier ElementRelationId { get; }

        IIdentifier Element1Id { get; }
        IIdentifier Element2Id { get; }

        IIdentifier TypeRelationId { get; }

        /// <summary>
        /// Start of the validity period; it is paired with DataDo.
        /// </summary>
        DateTime DataOd { get; }

        DateTime DataDo { get; }
    }
}
