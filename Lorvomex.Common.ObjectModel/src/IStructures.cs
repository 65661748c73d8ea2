/*
 * Declares the COM-visible interface for named structures. It covers creating, looking up,
 * modifying and deleting them, attaching element relations, and managing starting points tied to
 * elements. Each call returns an HResult status, with results in out parameters.
 */
using Lorvomex.Common.Defs;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStructures : ISCOMPublicObject
    {
        HResult NewStructure(out ISComStructure Structure);

        HResult AddStructure(string name, string description, out ISComStructure structureId);
        HResult GetStructureById(IIdentifier id, out ISComStructure Structure);
        HResult GetStructureByName(string name, out ISComStructure Structure);
        HResult GetAllStructures(out ISComStructure[] structures);
        HResult ModifyStructure(IIdentifier id, string name, string description);
        HResult DeleteStructure(IIdentifier structureId);

        /// <summary>
        /// Relations are attached and removed by identifier, which
        /// ISComElementRelation.ElementRelationId exposes. GetRelations returns the attached
        /// relations as objects.
        /// </summary>
        HResult AddRelation(IIdentifier structureId, IIdentifier relationId);
        HResult GetRelations(IIdentifier structureId, out ISComElementRelation[] structureRelations);
        HResult RemoveRelation(IIdentifier structureId, IIdentifier relationId);
        HResult RemoveAllRelations(IIdentifier structureId);

        HResult GetElements(IIdentifier structureId, out IIdentifier[] elements);

        HResult GetAllStartingPoints(IIdentifier structureId, out IIdentifier[] elements);

        /// <summary>
        /// Each starting point is addressed by the pair structureId and elementId. The name is the
        /// only value ModifyStartingPoint can change.
        /// </summary>
        HResult AddStartingPoint(IIdentifier structureId, IIdentifier elementId, string name);
        HResult RemoveStartingPoint(IIdentifier structureId, IIdentifier elementId);
        HResult ModifyStartingPoint(IIdentifier structureId, IIdentifier elementId, string name);
    }
}
