namespace Lorvomex.Common.StructTree.Struct
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class ClasificationsResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ClasificationsResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Lorvomex.Common.StructTree.Struct.ClasificationsResources", typeof(ClasificationsResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Get(string name)
        {
            return ResourceManager.GetString(name, resourceCulture);
        }

        internal static string AddingNewClasification { get { return Get("AddingNewClasification"); } }
        internal static string AddingNewDimension { get { return Get("AddingNewDimension"); } }
        internal static string CanChangeClasification { get { return Get("CanChangeClasification"); } }
        internal static string CanChangeClasificationDef { get { return Get("CanChangeClasificationDef"); } }
        internal static string CanChangeDimension { get { return Get("CanChangeDimension"); } }
        internal static string ClasificationAddDimension { get { return Get("ClasificationAddDimension"); } }
        internal static string ClasificationAddElement { get { return Get("ClasificationAddElement"); } }
        internal static string ClasificationDefIsUsed { get { return Get("ClasificationDefIsUsed"); } }
        internal static string ClasificationDefNotFoundExceptionText { get { return Get("ClasificationDefNotFoundExceptionText"); } }
        internal static string ClasificationDefNotReadedExceptionText { get { return Get("ClasificationDefNotReadedExceptionText"); } }
        internal static string ClasificationDefRegisterForChanges { get { return Get("ClasificationDefRegisterForChanges"); } }
        internal static string ClasificationDefUregisterForAddOrRemove { get { return Get("ClasificationDefUregisterForAddOrRemove"); } }
        internal static string ClasificationDefUregisterForChanges { get { return Get("ClasificationDefUregisterForChanges"); } }
        internal static string ClasificationDeinitialize { get { return Get("ClasificationDeinitialize"); } }
        internal static string ClasificationEKNotExistsException { get { return Get("ClasificationEKNotExistsException"); } }
        internal static string ClasificationElementNotFoundExceptionText { get { return Get("ClasificationElementNotFoundExceptionText"); } }
        internal static string ClasificationGetAllDimensions { get { return Get("ClasificationGetAllDimensions"); } }
        internal static string ClasificationGetAllElements { get { return Get("ClasificationGetAllElements"); } }
        internal static string ClasificationGetElement { get { return Get("ClasificationGetElement"); } }
        internal static string ClasificationGetElements { get { return Get("ClasificationGetElements"); } }
        internal static string ClasificationHasDimension { get { return Get("ClasificationHasDimension"); } }
        internal static string ClasificationHasDimensionExceptionText { get { return Get("ClasificationHasDimensionExceptionText"); } }
        internal static string ClasificationHasElement { get { return Get("ClasificationHasElement"); } }
        internal static string ClasificationInitialize { get { return Get("ClasificationInitialize"); } }
        internal static string ClasificationModifyElement { get { return Get("ClasificationModifyElement"); } }
        internal static string ClasificationNotContainsDimensions { get { return Get("ClasificationNotContainsDimensions"); } }
        internal static string ClasificationNotFoundExceptionText { get { return Get("ClasificationNotFoundExceptionText"); } }
        internal static string ClasificationRegisterForChanges { get { return Get("ClasificationRegisterForChanges"); } }
        internal static string ClasificationRemoveDimension { get { return Get("ClasificationRemoveDimension"); } }
        internal static string ClasificationRemoveElement { get { return Get("ClasificationRemoveElement"); } }
        internal static string ClasificationsDefsAreUsed { get { return Get("ClasificationsDefsAreUsed"); } }
        internal static string ClasificationsDefsNotFoundExceptionText { get { return Get("ClasificationsDefsNotFoundExceptionText"); } }
        internal static string ClasificationsElementKindShortcut { get { return Get("ClasificationsElementKindShortcut"); } }
        internal static string ClasificationsOperationNotAddedException { get { return Get("ClasificationsOperationNotAddedException"); } }
        internal static string ClasificationTableElmentIdColumnNotFoundException { get { return Get("ClasificationTableElmentIdColumnNotFoundException"); } }
        internal static string ClasificationTableNotFoundException { get { return Get("ClasificationTableNotFoundException"); } }
        internal static string ClasificationTableNotFoundInDataSetException { get { return Get("ClasificationTableNotFoundInDataSetException"); } }
        internal static string ClasificationUnregisterForChanges { get { return Get("ClasificationUnregisterForChanges"); } }
        internal static string ClasifiedTableNotFoundException { get { return Get("ClasifiedTableNotFoundException"); } }
        internal static string ClasifiedTableNotRegisteredException { get { return Get("ClasifiedTableNotRegisteredException"); } }
        internal static string createClasificationColumn { get { return Get("createClasificationColumn"); } }
        internal static string createClasificationDataTable { get { return Get("createClasificationDataTable"); } }
        internal static string DefEventArgsInitArgs { get { return Get("DefEventArgsInitArgs"); } }
        internal static string DefEventReceiver { get { return Get("DefEventReceiver"); } }
        internal static string DefineClasificationDimsOperationDescription { get { return Get("DefineClasificationDimsOperationDescription"); } }
        internal static string DefineClasificationDimsOperationShortcut { get { return Get("DefineClasificationDimsOperationShortcut"); } }
        internal static string DeleteDimension { get { return Get("DeleteDimension"); } }
        internal static string DeleteDimensions { get { return Get("DeleteDimensions"); } }
        internal static string DimAttributeByValueNotFound { get { return Get("DimAttributeByValueNotFound"); } }
        internal static string DimAttributeNotFound { get { return Get("DimAttributeNotFound"); } }
        internal static string DimElementOfKindNotExist { get { return Get("DimElementOfKindNotExist"); } }
        internal static string Dimension_DimensionExists { get { return Get("Dimension_DimensionExists"); } }
        internal static string DimensionAddElement { get { return Get("DimensionAddElement"); } }
        internal static string DimensionAddElementsFromElementKind { get { return Get("DimensionAddElementsFromElementKind"); } }
        internal static string DimensionBySymbolNotFound { get { return Get("DimensionBySymbolNotFound"); } }
        internal static string DimensionChangeCancelledException { get { return Get("DimensionChangeCancelledException"); } }
        internal static string DimensionContainsElement { get { return Get("DimensionContainsElement"); } }
        internal static string DimensionConvertDataTableToDimensionsObject { get { return Get("DimensionConvertDataTableToDimensionsObject"); } }
        internal static string DimensionGetDimAttributes { get { return Get("DimensionGetDimAttributes"); } }
        internal static string DimensionIsUsed { get { return Get("DimensionIsUsed"); } }
        internal static string DimensionNotFound { get { return Get("DimensionNotFound"); } }
        internal static string DimensionRegisterForChanges { get { return Get("DimensionRegisterForChanges"); } }
        internal static string DimensionRemoveAllElements { get { return Get("DimensionRemoveAllElements"); } }
        internal static string DimensionRemoveElement { get { return Get("DimensionRemoveElement"); } }
        internal static string DimensionsContainsAnyElements { get { return Get("DimensionsContainsAnyElements"); } }
        internal static string DimensionsGetElements { get { return Get("DimensionsGetElements"); } }
        internal static string DimensionsGetElements2 { get { return Get("DimensionsGetElements2"); } }
        internal static string DimensionsRemoveAllElements { get { return Get("DimensionsRemoveAllElements"); } }
        internal static string DimensionUnregisterForChanges { get { return Get("DimensionUnregisterForChanges"); } }
        internal static string ElementRegisterForChanges { get { return Get("ElementRegisterForChanges"); } }
        internal static string EX_HANDLER_ALREADY_REGISTERED { get { return Get("EX_HANDLER_ALREADY_REGISTERED"); } }
        internal static string EX_HANDLER_NOT_REGISTERED { get { return Get("EX_HANDLER_NOT_REGISTERED"); } }
        internal static string FClasifications_getElementsHandlers { get { return Get("FClasifications_getElementsHandlers"); } }
        internal static string FDimensions_changeHandlers { get { return Get("FDimensions_changeHandlers"); } }
        internal static string FDimensions_Deinitialize { get { return Get("FDimensions_Deinitialize"); } }
        internal static string FDimensions_Initialize { get { return Get("FDimensions_Initialize"); } }
        internal static string FillClasItem { get { return Get("FillClasItem"); } }
        internal static string FK_Clasification_Elements_CDim_UserInfo { get { return Get("FK_Clasification_Elements_CDim_UserInfo"); } }
        internal static string FK_ElementKinds_Dimensions_UserInfo { get { return Get("FK_ElementKinds_Dimensions_UserInfo"); } }
        internal static string FScalars_AddScalar2Group { get { return Get("FScalars_AddScalar2Group"); } }
        internal static string FScalars_AddScalarGroup { get { return Get("FScalars_AddScalarGroup"); } }
        internal static string FScalars_CreateGroupTable { get { return Get("FScalars_CreateGroupTable"); } }
        internal static string FScalars_ExtScalarTableName { get { return Get("FScalars_ExtScalarTableName"); } }
        internal static string FScalars_GetAllScalarGroups { get { return Get("FScalars_GetAllScalarGroups"); } }
        internal static string FScalars_GetGroupId { get { return Get("FScalars_GetGroupId"); } }
        internal static string FScalars_GetGroupName { get { return Get("FScalars_GetGroupName"); } }
        internal static string FScalars_GetGroupTable { get { return Get("FScalars_GetGroupTable"); } }
        internal static string FScalars_GetOwnedScalars { get { return Get("FScalars_GetOwnedScalars"); } }
        internal static string FScalars_GetOwnedScalarsAddedBetween { get { return Get("FScalars_GetOwnedScalarsAddedBetween"); } }
        internal static string FScalars_GetScalar { get { return Get("FScalars_GetScalar"); } }
        internal static string FScalars_GetScalars { get { return Get("FScalars_GetScalars"); } }
        internal static string FScalars_GetScalarsAddedBetween { get { return Get("FScalars_GetScalarsAddedBetween"); } }
        internal static string FScalars_RemoveScalar { get { return Get("FScalars_RemoveScalar"); } }
        internal static string GetAllClasificationDefs { get { return Get("GetAllClasificationDefs"); } }
        internal static string GetAllClasifications { get { return Get("GetAllClasifications"); } }
        internal static string GetAllClasificationsByClasificationDefId { get { return Get("GetAllClasificationsByClasificationDefId"); } }
        internal static string GetAllClasificationsByClasificationDefsIds { get { return Get("GetAllClasificationsByClasificationDefsIds"); } }
        internal static string GetAllClasifiedItems { get { return Get("GetAllClasifiedItems"); } }
        internal static string GetAllDimensions { get { return Get("GetAllDimensions"); } }
        internal static string GetClasification { get { return Get("GetClasification"); } }
        internal static string GetClasificationDef { get { return Get("GetClasificationDef"); } }
        internal static string GettingDimensionByGuid { get { return Get("GettingDimensionByGuid"); } }
        internal static string GettingDimensionById { get { return Get("GettingDimensionById"); } }
        internal static string GettingDimensionBySymbol { get { return Get("GettingDimensionBySymbol"); } }
        internal static string GettingDimensionsIdsByGuids { get { return Get("GettingDimensionsIdsByGuids"); } }
        internal static string IncorrectClasificationTableStructure { get { return Get("IncorrectClasificationTableStructure"); } }
        internal static string ModifyDimension { get { return Get("ModifyDimension"); } }
        internal static string NoClasificationsByDefIdWarning { get { return Get("NoClasificationsByDefIdWarning"); } }
        internal static string RemoveClasificationDef { get { return Get("RemoveClasificationDef"); } }
        internal static string RemoveClasificationDefs { get { return Get("RemoveClasificationDefs"); } }
        internal static string SaveClasItem { get { return Get("SaveClasItem"); } }
        internal static string ScalarEmptyIdentifierListException { get { return Get("ScalarEmptyIdentifierListException"); } }
        internal static string ScalarGroupIdNotFoundException { get { return Get("ScalarGroupIdNotFoundException"); } }
        internal static string ScalarGroupNameNotFoundException { get { return Get("ScalarGroupNameNotFoundException"); } }
        internal static string ScalarIdentifierKindNoneException { get { return Get("ScalarIdentifierKindNoneException"); } }
        internal static string ScalarNotFoundException { get { return Get("ScalarNotFoundException"); } }
        internal static string ScalarsDeinitialize { get { return Get("ScalarsDeinitialize"); } }
        internal static string ScalarsInitialize { get { return Get("ScalarsInitialize"); } }
        internal static string ScalarsNotFoundException { get { return Get("ScalarsNotFoundException"); } }
        internal static string TableNotContainsColumn { get { return Get("TableNotContainsColumn"); } }
        internal static string ValidateClasItem { get { return Get("ValidateClasItem"); } }
        internal static string VisibilityGetClasification { get { return Get("VisibilityGetClasification"); } }
        internal static string VisibilityGetVisibilityDimension { get { return Get("VisibilityGetVisibilityDimension"); } }
        internal static string WrongTableKeyValues { get { return Get("WrongTableKeyValues"); } }
    }
}
