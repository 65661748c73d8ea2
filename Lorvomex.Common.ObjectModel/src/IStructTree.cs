/*
 * Groups the structure, tree, relation and dictionary sub-interfaces as read-only properties of
 * one COM object.
 */
using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStructTree : ISCOMPublicObject
    {
        IStructures Structures { get; }

        ITrees Trees { get; }

        IRelations Relations { get; }

        IDicts Dicts { get; }
    }
}
