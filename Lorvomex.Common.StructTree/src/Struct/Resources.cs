/*
 * Holds the flags that pick which parts of types, relations and elements a relations form works
 * with, together with the constant captions and strings used by the relation code. The Element1*
 * names are partly aliases: some reuse the Type* and Rel* bits, so distinct names can test as the
 * same flag.
 */
namespace Lorvomex.Common.StructTree.Struct
{

[System.Flags]
public enum RelationsFormFlags
{
    /// <summary>
    /// Bits 0x1 through 0x4 cover the relation type, and 0x8 through 0x20 cover the relation.
    /// </summary>
    TypeName		= 0x00000001,
    TypeDesc		= 0x00000002,
    TypeWholeRow	= 0x00000004,

    RelName		= 0x00000008,
    RelDesc		= 0x00000010,
    RelWholeRow	= 0x00000020,

    Element1Rel	= 0x00000040,
    /// <summary>
    /// These names are aliases with the same values as RelName and RelDesc. Setting Element1RelName
    /// is therefore indistinguishable from setting RelName.
    /// </summary>
    Element1RelName	= RelName,
    Element1RelDesc	= RelDesc,
    Element1RelWholeRow = 0x00000080,

    /// <summary>
    /// Element1RelType equals TypeWholeRow (0x4), while Element1RelTypeWholeRow has its own bit,
    /// 0x100.
    /// </summary>
    Element1RelType		= TypeWholeRow,
    Element1RelTypeName		= TypeName,
    Element1RelTypeDesc		= TypeDesc,
    Element1RelTypeWholeRow	= 0x00000100,

    Element1Element1	= 0x00000200,
    Element1Elements	= 0x00000400,

    /// <summary>
    /// Element1 is 0x40 | 0x4 | 0x200 = 0x244. Element2 adds 0x800, giving 0xA44, so every Element2
    /// value also contains all Element1 bits and tests true for HasFlag(Element1).
    /// </summary>
    Element1 = Element1Rel | Element1RelType | Element1Element1,
    Element2 = 0x00000800 | Element1Rel | Element1RelType | Element1Element1,

}

internal static partial class Resources
{
	public const string ReplaceNotSupported = "Replace is not implemented yet";
	public const string ElementDoesntHasMethod = "Element doesn't has {0} method";
	public const string ElementOfTypeDoesntHasMethod = "Element of type {0} doesn't has {1} method";
	public const string InvalidCopyMethod = "Invalid CopyTo method. IElementStructure, IElementStructure and IRelationType required";
	public const string ElementDoesntHaveRelationToRootOrItSelf = "Element {0} doesn't have a relation to Root or itself";

	/// <summary>
	/// Most of these strings are method-style captions used to title a CResult, as the FRelations
	/// methods do with CreateTypeRelation, InitializeRelations and others.
	/// </summary>
	public const string CreateTypeRelation = "FRelations.TypeRelationCreate";
	public const string ModTypeRelation = "FRelations.TypeRelationModify";
	public const string CreateeRelation = "FRelations.RelationCreate";
	public const string InstStructNewRelationType = "InstStruct.NewRelationType_3";
	public const string InitializeRelations = "FRelations.Initialize";
	public const string DeinitializeRelations = "FRelations.Deinitialize";
	public const string RemoveRelationById = "CElementRelations.Remove";
	public const string DeleteRelationByTypeId = "FRelations.DeleteRelationByTypeId";
        public const string FormFlagsRecurrences = "FRelations.RelationsFormFlagsRecurrences";
	public const string RemoveRelationByElementId = "FRelations.RemoveRelationByElementId";
	public const string SaveRelationType = "CRelationType.Save";
	public const string PickRelationType = "FRelations.PickRelationType";
	public const string PickRelation = "FRelations.PickRelation";
	public const string ShowRelations = "FRelations.ShowRelations";
	public const string ShowElementRelationsForm = "FRelations.ShowElementRelationsForm";
	public const string GetElementRelationsReader = "FRelations.GetElementRelationsReader";
	public const string GetElementRelations = "FRelations.GetElementRelations";
	public const string GetElementTypeRelations = "FRelations.GetElementTypeRelations";
	public const string GetTypeRelations = "FRelations.GetTypeRelations(1)";
        public const string GetTypeRelationsReader = "FRelations.GetTypeRelationsReader";
	public const string DeleteTypeRelation = "FRelations.DeleteTypeRelation";
	public const string DeleteElementRelation = "FRelations.DeleteElementRelation";
        public const string DeleteRelationByElement = "FRelations.DeleteRelationByElement";
	public const string UpdateTypeProperty = "FRelations.UpdateTypeRelationProperty";
        public const string UpdateElementRelationProperty = "FRelations.UpdateElementRelationProperty";
	public const string LockRelationsTablesLW = "FRelations._LockRelationsTablesLW";
	public const string LockTypeRelationsTablesLW = "FRelations._LockTypeRelationsTablesLW";
	public const string LockElementRelationsTablesLW = "FRelations._LockElementRelationsTablesLW";
	public const string GetElementRelationsForSave = "FRelations.GetElementRelationsForSave";
	public const string GetTypeRelationsForSave = "FRelations.GetTypeRelationsForSave";
	public const string FindRelationType = "FRelations.FindRelationType";
	public const string _GetRelationsByElements = "FRelations._GetRelationsByElements";
	public const string _GetRelationsByElementsDates = "FRelations._GetRelationsByElementsDates";
	/// <summary>
	/// The {0} placeholder is filled with the action word in CanChangeTypeRelation and
	/// CanChangeRelation. Both captions have identical text, so the message alone does not show
	/// whether a type or a relation change was cancelled.
	/// </summary>
	public const string CanChangeTypeRelation = "Nie można dokonać {0} relacji ponieważ anulowało żądanie w ElementRelations API";
        public const string CanChangeRelation = "Nie można dokonać {0} relacji ponieważ anulowało żądanie w ElementRelations API";

    /// <summary>
    /// These are fixed lower-case type keyword strings, plus the upper-case CONST.
    /// </summary>
    public const string CONST_String = "CONST";
	public const string INT_String = "int";
	public const string HEX_String = "hex";
	public const string DATETIME_String = "datetime";
	public const string DATE_String = "date";
	public const string STRING_String = "string";
        public const string UNI_String = "unicode";
	public const string BOOL_String = "bool";
	public const string BINARY_String = "binary";
	public const string DECIMAL_String = "decimal";
	public const string ANSI_String = "ansi";
	public const string UTF8_String = "utf8";
	public const string GUID_String = "guid";

	public const string INT32_String = "int32";
	public const string INT64_String = "int64";

};
}
