/*
 * Declares the contracts of the structure model: elements with extended attributes and a kind,
 * element kinds mapped onto base and relation tables, typed relations between two elements,
 * structures and trees of nodes, and the option enums they use. Most interfaces are exposed to COM
 * as dual interfaces, and members typed with generic collections are hidden from COM with
 * ComVisible(false). The handler delegates an element kind carries take elements and hand back
 * DataRow results through out parameters, the same row type an element exposes as ExtendedInfo.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Resources = Lorvomex.Common.StructTree.Struct.Resources;



namespace Lorvomex.Common.StructTree.Struct
{
    /// <summary>
    /// Values follow declaration order: Both is 0, Right is 1 and Left is 2, so an unset
    /// RelationDirection reads as Both.
    /// </summary>
    [ComVisible(true)]
    public enum RelationDirection
    {
        Both, Right, Left
    }

    /// <summary>
    /// As a dual interface it is reachable from COM both by late binding and through the vtable,
    /// and ExpandableObjectConverter lets a property grid open an element's nested properties in
    /// place.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IElement : ICopyFrom, IDataTargetFasade, IDRInterpreter, IFillStatusHolder, IXmlTransport, IXmlImport, IXmlExport, IDataState
    {
        int ObjVer { get; set; }

        string Title{ get; set;}

        bool Active{ get; set;}

        string AccountNo{ get; set;}

        string Description{ get; set;}

        string Shortcut{ get; set;}

        bool IsExtendedAttributesNull { get; }

        IExAttribute[] ExtendedAttributes{ get; set;}

        /// <summary>
        /// Rodzaj elementu może pochodzić ze słownika typów <seealso cref="IElementKind"/> 
        /// </summary>
        IIdentifier ElementKind{ get; set;}

        int Position {get; set;}

        /// <summary>
        /// Sprawdza czy obiekt ma referencję
        /// </summary>
        [Obsolete("Zaniechano użycia referencji",false)]
        [ObsoleteFrom("12.0.36.0")]
        bool HasRef { get; }

        [Obsolete("Zaniechano użycia referencji", false)]
        [ObsoleteFrom("12.0.36.0")]
        bool HasRefHasBeenSet { get; }

        bool IsExtendedInfoRead { get; }

        /// <summary>
        /// Tablica wyników ExtendedInfo. 
        /// </summary>
        DataRow ExtendedInfo { get; }

        bool AddExtendedAttribute(string name, string title, object value, bool accessflag);
        bool RemoveExtendedAttribute(string name);
    }

    public interface IElementChanged
    {
        DataChangeType Change { get; }

        IElement Element { get; }
    }

    public interface IExtendedInfoProvider
    {
        ObjectInfoHandler InfoHandler { get; set; }
        BulkObjectInfoHandler BulkInfoHandler { get; set; }
    }

    /// <summary>
    /// The result dictionary is a SortedDictionary keyed by IElement, so with the default comparer
    /// the elements must implement IComparable; otherwise adding a second key throws
    /// InvalidOperationException.
    /// </summary>
    public delegate IResult BulkObjectInfoHandler(IEnumerable<IElement> elements, out SortedDictionary<IElement, DataRow> data);

    /// <summary>
    /// Returns the status as an IResult and the element's row through the out parameter.
    /// </summary>
    public delegate IResult ObjectInfoHandler(IElement element, out DataRow data);

    /// <summary>
    /// Exposed to COM as a dual interface, while ElementType and ElementsBaseRelation are marked
    /// ComVisible(false) and stay hidden from COM clients.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IElementKind : ICopyFrom, IDataTargetFasade, IDRInterpreter, IExtendedInfoProvider, IDataState, IFillStatusHolder
    {
        [DisplayName("Czy podlega replikacji")]
        bool Replicated { get; set; }

        [DisplayName("Nazwa")]
        string Name { get; set; }

        [DisplayName("Właściciel")]
        string Owner { get; set; }

        [DisplayName("Skrót")]
        string Shortcut { get; set; }

        [ComVisible(false)]
        ElementKindType ElementType { get; }

        IContextKey ChangesNotification { get; set; }

        string BaseTableName { get; set; }
        string BaseTableSchema { get; set; }

        string RelationTableName { get; set; }
        string RelationTableSchema { get; set; }

        IIdentifier SetDefinitionId { get; set; }

        [ComVisible(false)]
        StructElementsBaseRelation ElementsBaseRelation { get; set; }

    }

    /// <summary>
    /// ByRef is 0 and RuntimeResolving is 1, so an unset value reads as ByRef.
    /// </summary>
    public enum StructElementsBaseRelation { ByRef, RuntimeResolving}

    public enum ElementKindType { BO, Dictionary };

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IElementRelations
    {
        IIdentifier Id { get; set; }

        IIdentifier ElementId1 { get; set; }

        IIdentifier ElementId2 { get; set; }

        IIdentifier RelationTypeId { get; set; }

        DateTime DataOd { get; set; }

        DateTime DataDo { get; set; }

        object Tag { get; set; }
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public interface IExAttribute : ICopyFrom, IXmlTransport, IXmlImport, IXmlExport
    {
        Guid ExAttributeGuid { get; }

        string Name { get; }

        string Title { get; set; }

        object Value { get; set; }

        bool AccessFlag { get; set; }

        bool InheritedFlag { get; set; }
    }

    /// <summary>
    /// don't implement in clients!
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRelationType: IIdentifiable
    {
        string Name { get; set; }
        string Description { get; set; }
        Guid ClassId { get; set; }
    }

    /// <exclude />
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStructure : IIdentifiable
    {
        string Name { get; set; }
        string Description { get; set; }

        Guid ClassId { get; }

        /// <summary>
        /// Generic collection types cannot be marshalled to COM, hence ComVisible(false) here and
        /// on the other generic-typed members below.
        /// </summary>
        [ComVisible(false)]
        IList<IRelationType> RelationTypes { get; }

        [ComVisible(false)]
        IList<Guid> RelationTypesGuids { get; }
    }

    /// <exclude />
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITreeStructure : IStructure, IIdentifiable
    {
        ITreeNode Root { get; set; }

        [ComVisible(false)]
        IEnumerable<ITreeNode> AllNodes { get; }

        bool Populate { get; set; }
        
        IIdentifier TreeRelationId { get; }
        IIdentifier AttributesRelationId { get; }
        IIdentifier ElementsRelationId { get; }
    }

    public interface IStartingPoint: IIdentifiable
    {
        Guid StructureGuid { get; }
        Guid ElementGuid { get; }
        string Name { get; }
    }

    public interface ITreeRelation : IIdentifiable
    {
        int TreeId { get; }
        int ParentNodeId { get; }
        int ChildNodeId { get; }
    }

    [ComVisible(false)]
    public interface IStructureRelation : IIdentifiable
    {
        Guid StructureGuid { get; }
        Guid ElementRelationsGuid { get; }
    }

    [ComVisible(false)]
    public interface IStructureRelationType : IIdentifiable
    {
        Guid StructureId { get; }
        Guid RelationTypeId { get; }
    }

    /// <exclude />
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITreeNode : IElement, IIdentifiable
    {
        [ComVisible(false)]
        List<ITreeNode> Children { get; }

        [ComVisible(false)]
        IEnumerable<IIdentifier> ChildrenIds { get; }

        ITreeNode Parent { get; set; }

        IExAttribute[] Attributes { get; }

        [ComVisible(false)]
        List<IElement> Elements { get; }

        ITreeStructure TreeStructure { get;}
    }

    /// <summary>
    /// Aliases share the numbers 0 and 1, so Normal == Disabled == withoutTomato; ToString of a
    /// value returns one of its names, not necessarily the one that was assigned, and a switch
    /// cannot have case labels for two aliases of the same value.
    /// </summary>
    public enum TomatoMode
    {
        withoutTomato = 0,
        withTomato = 1,
        // Names the dictionaries UI (Lorvomex.Common.Dictionaries.UI) gives the same two modes: the masters sort by and the details show
        // the account column only with it.
        NoTomato = withoutTomato,
        Disabled = withoutTomato,
        Normal = withoutTomato,
        Simple = withoutTomato,
        Enabled = withTomato,
        FullProff = withTomato,
        // The dictionary list (DictionaryMasterControl) has no accounts: the mode is kept but not applied.
        IgnoreTomato = 2
    }

    /// <summary>
    /// As flags the members combine: Read | Save is 3, and no member is named for 0.
    /// </summary>
    [Flags]
    public enum SyncMode
    {
        Read = 1, Save = 2
    }

    /// <summary>
    /// Marked obsolete with a warning only, so existing uses still compile; Approved carries its
    /// own, earlier obsolete mark.
    /// </summary>
    [Obsolete("FilterOption zostały usunięte")]
    [ObsoleteFrom("15.0.503.0")]
    public enum FilterOption
    {
        Active,
        Editable,
        [Obsolete("Zaniechano użycia zatwierdzania", false)]
        [ObsoleteFrom("12.0.35.0")]
        Approved
    }
}
