/*
 * Declares the COM-visible interface for relation types and for relations between two elements,
 * along with queries that find relations or related elements by element, type and date. Every call
 * returns an HResult status, and results come back through out parameters.
 */
namespace Lorvomex.Common.ObjectModel
{
    using Lorvomex.Common.Defs;
    using Lorvomex.Common.StructTree.Struct;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsDual exposes the members through both a vtable and IDispatch, so late-bound
    /// clients can call them as well.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IRelations : ISCOMPublicObject
    {
        HResult NewRelationType(out ISComRelationType relType);

        HResult CreateTypeRelation(string name, string description, out ISComRelationType outRelationType);
        /// <summary>
        /// GetTypeRelation has two overloads: one looks a relation type up by its name, the other
        /// by its identifier.
        /// </summary>
        HResult GetTypeRelation(string name, out ISComRelationType outRelationType);
        HResult GetTypeRelation(IIdentifier idTypu, out ISComRelationType outRelationType);
        HResult ModifyTypeRelation(IIdentifier idTypu, string name, string description, out ISComRelationType outRelationType);
        HResult DeleteTypeRelation(IIdentifier idRelationType);

        /// <summary>
        /// One CreateRelation overload takes a validity range from dataOd to dataDo. The other
        /// omits the range.
        /// </summary>
        HResult CreateRelation(IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, DateTime dataOd, DateTime dataDo, out ISComElementRelation outRelation);
        HResult CreateRelation(IIdentifier element1, IIdentifier element2, IIdentifier relationTyp, out ISComElementRelation outRelation);
        /// <summary>
        /// A single relation is deleted by its own identifier. DeleteRelationByElement takes an
        /// element identifier instead.
        /// </summary>
        HResult DeleteRelationByRelationId(IIdentifier idRelation);
        HResult DeleteRelationByElement(IIdentifier elementId);
        HResult GetRelationsByElementAndType(IIdentifier elementId, IIdentifier idType, out ISComElementRelation[] outRelations);
        HResult GetRelationsByElement(IIdentifier elementId, out ISComElementRelation[] outRelations);
        /// <summary>
        /// GetElementsInRelationType starts from one element and a type. GetElementsByRelationType
        /// takes only the type.
        /// </summary>
        HResult GetElementsInRelationType(IIdentifier elementId, IIdentifier idType, out IElement[] outElements);
        HResult GetElementsByRelationType(IIdentifier idType, out IElement[] outElements);

        /// <summary>
        /// These variants match the four queries above and add a single DateTime argument.
        /// </summary>
        HResult GetRelationsByElementAndTypeAndDate(IIdentifier elementId, IIdentifier idType, DateTime date, out ISComElementRelation[] outRelations);
        HResult GetRelationsByElementAndDate(IIdentifier elementId, DateTime date, out ISComElementRelation[] outRelations);
        HResult GetElementsInRelationTypeAndDate(IIdentifier elementId, IIdentifier idType, DateTime date, out IElement[] outElements);
        HResult GetElementsByRelationTypeAndDate(IIdentifier idType, DateTime date, out IElement[] outElements);
    }
}
