// Resource class of the dictionary facades (FDicts, FAttachments), in the form of ClasificationsResources.Designer.cs; its entries are the ones the code reads, in FDictsResources.resx.
namespace Lorvomex.Common.Dictionaries
{
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class FDictsResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal FDictsResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Lorvomex.Common.Dictionaries.FDictsResources", typeof(FDictsResources).Assembly);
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

        internal static string AddDictOperationName { get { return Get("AddDictOperationName"); } }
        internal static string AddDictOperationNameDesc { get { return Get("AddDictOperationNameDesc"); } }
        internal static string AddDictReferences { get { return Get("AddDictReferences"); } }
        internal static string AddDictsReferences { get { return Get("AddDictsReferences"); } }
        internal static string AddElementsOperationName { get { return Get("AddElementsOperationName"); } }
        internal static string AddingExAttributes { get { return Get("AddingExAttributes"); } }
        internal static string AddingNewDictionary { get { return Get("AddingNewDictionary"); } }
        internal static string CanChangeDict { get { return Get("CanChangeDict"); } }
        internal static string ChangeActivityOperationDsc { get { return Get("ChangeActivityOperationDsc"); } }
        internal static string ChangeActivityOperationName { get { return Get("ChangeActivityOperationName"); } }
        internal static string DelegateOperationName { get { return Get("DelegateOperationName"); } }
        internal static string DeleteDictOperationName { get { return Get("DeleteDictOperationName"); } }
        internal static string DeleteDictionary { get { return Get("DeleteDictionary"); } }
        internal static string DeleteElementsOperationName { get { return Get("DeleteElementsOperationName"); } }
        internal static string DeletingDictFromCommonDataRelatedDatabaseProhibited { get { return Get("DeletingDictFromCommonDataRelatedDatabaseProhibited"); } }
        internal static string DeletingExAttributes { get { return Get("DeletingExAttributes"); } }
        internal static string DictionaryByGuidNotFound { get { return Get("DictionaryByGuidNotFound"); } }
        internal static string DictionaryByIdNotFound { get { return Get("DictionaryByIdNotFound"); } }
        internal static string DictionaryByShortcutNotFound { get { return Get("DictionaryByShortcutNotFound"); } }
        internal static string DictionaryExists { get { return Get("DictionaryExists"); } }
        internal static string DictsEKName { get { return Get("DictsEKName"); } }
        internal static string EditAttributesOperationName { get { return Get("EditAttributesOperationName"); } }
        internal static string EditDictOperationName { get { return Get("EditDictOperationName"); } }
        internal static string EditElementsOperationName { get { return Get("EditElementsOperationName"); } }
        internal static string FDicts_Deinitialize { get { return Get("FDicts_Deinitialize"); } }
        internal static string FDicts_GetCompliedCriteria { get { return Get("FDicts_GetCompliedCriteria"); } }
        internal static string FDicts_GetCriterionConditionFields { get { return Get("FDicts_GetCriterionConditionFields"); } }
        internal static string FDicts_GetMainDict { get { return Get("FDicts_GetMainDict"); } }
        internal static string FDicts_GetSimilarObjects { get { return Get("FDicts_GetSimilarObjects"); } }
        internal static string FDicts_Initialize { get { return Get("FDicts_Initialize"); } }
        internal static string FDicts_NewDict { get { return Get("FDicts_NewDict"); } }
        internal static string FDicts_createMainDict { get { return Get("FDicts_createMainDict"); } }
        internal static string GetDictionaryIdFromGuid { get { return Get("GetDictionaryIdFromGuid"); } }
        internal static string GetForbiddenFormatsDict { get { return Get("GetForbiddenFormatsDict"); } }
        internal static string GettingAllDictionaries { get { return Get("GettingAllDictionaries"); } }
        internal static string GettingDictionariesByFilter { get { return Get("GettingDictionariesByFilter"); } }
        internal static string GettingDictionaryById { get { return Get("GettingDictionaryById"); } }
        internal static string GettingDictionaryByShortcut { get { return Get("GettingDictionaryByShortcut"); } }
        internal static string MainDictElementKindNotFound { get { return Get("MainDictElementKindNotFound"); } }
        internal static string MainDictName { get { return Get("MainDictName"); } }
        internal static string MainDictShortcut { get { return Get("MainDictShortcut"); } }
        internal static string ModifyDictionary { get { return Get("ModifyDictionary"); } }
        internal static string ObjectToCompareInvalidType { get { return Get("ObjectToCompareInvalidType"); } }
        internal static string OnDictonaryAdd { get { return Get("OnDictonaryAdd"); } }
        internal static string OperationWithShortcutNotFound { get { return Get("OperationWithShortcutNotFound"); } }
        internal static string PerformingActionsOnMainDictElementsProhibited { get { return Get("PerformingActionsOnMainDictElementsProhibited"); } }
        internal static string PerformingActionsOnMainDictProhibited { get { return Get("PerformingActionsOnMainDictProhibited"); } }
        internal static string ProhibitedDeletingCommunesDictionary { get { return Get("ProhibitedDeletingCommunesDictionary"); } }
        internal static string ProhibitedDeletingDistrictsDictionary { get { return Get("ProhibitedDeletingDistrictsDictionary"); } }
        internal static string ProhibitedDeletingProvincesDictionary { get { return Get("ProhibitedDeletingProvincesDictionary"); } }
        internal static string RUI_EXC_ERROR { get { return Get("RUI_EXC_ERROR"); } }
        internal static string RUI_OPER_ERROR { get { return Get("RUI_OPER_ERROR"); } }
        internal static string RUI_VALIDATE_ERROR { get { return Get("RUI_VALIDATE_ERROR"); } }
        internal static string RemoveDictReferences { get { return Get("RemoveDictReferences"); } }
        internal static string SaveDict { get { return Get("SaveDict"); } }
        internal static string UserHasNoGrantedRight { get { return Get("UserHasNoGrantedRight"); } }
        internal static string UserHasNoRightToAddDictElements { get { return Get("UserHasNoRightToAddDictElements"); } }
        internal static string UserHasNoRightToChangeDictElementsActivity { get { return Get("UserHasNoRightToChangeDictElementsActivity"); } }
        internal static string UserHasNoRightToDeleteDict { get { return Get("UserHasNoRightToDeleteDict"); } }
        internal static string UserHasNoRightToDeleteDictElements { get { return Get("UserHasNoRightToDeleteDictElements"); } }
        internal static string UserHasNoRightToEditDictAttributes { get { return Get("UserHasNoRightToEditDictAttributes"); } }
        internal static string UserHasNoRightToModifyDict { get { return Get("UserHasNoRightToModifyDict"); } }
        internal static string UserHasNoRightToModifyDictActivity { get { return Get("UserHasNoRightToModifyDictActivity"); } }
        internal static string UserHasNoRightToModifyDictElements { get { return Get("UserHasNoRightToModifyDictElements"); } }
        internal static string ValidateDict { get { return Get("ValidateDict"); } }
    }
}
