//------------------------------------------------------------------------------
// Resource class of the controls' texts and images (its generated designer file was lost; written again
// from what the code reads). The entries live in ControlsResources.resx.
//------------------------------------------------------------------------------

namespace Lorvomex.Common.UI.Controls {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class ControlsResources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ControlsResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("Lorvomex.Common.UI.Controls.ControlsResources", typeof(ControlsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }

        public static string AddNewData {
            get {
                return ResourceManager.GetString("AddNewData", resourceCulture);
            }
        }

        public static string AppMenuImage {
            get {
                return ResourceManager.GetString("AppMenuImage", resourceCulture);
            }
        }

        public static string ApplingHelpSettings {
            get {
                return ResourceManager.GetString("ApplingHelpSettings", resourceCulture);
            }
        }

        public static string ButtonBackText {
            get {
                return ResourceManager.GetString("ButtonBackText", resourceCulture);
            }
        }

        public static string ButtonCancelText {
            get {
                return ResourceManager.GetString("ButtonCancelText", resourceCulture);
            }
        }

        public static string ButtonFinishText {
            get {
                return ResourceManager.GetString("ButtonFinishText", resourceCulture);
            }
        }

        public static string ButtonNextText {
            get {
                return ResourceManager.GetString("ButtonNextText", resourceCulture);
            }
        }

        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string CancelChanges {
            get {
                return ResourceManager.GetString("CancelChanges", resourceCulture);
            }
        }

        public static string CancelChangesFailed {
            get {
                return ResourceManager.GetString("CancelChangesFailed", resourceCulture);
            }
        }

        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }

        public static string DataWasChanged {
            get {
                return ResourceManager.GetString("DataWasChanged", resourceCulture);
            }
        }

        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }

        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        public static string DeleteData {
            get {
                return ResourceManager.GetString("DeleteData", resourceCulture);
            }
        }

        public static string DeleteDataFailed {
            get {
                return ResourceManager.GetString("DeleteDataFailed", resourceCulture);
            }
        }

        public static string DeletingItem {
            get {
                return ResourceManager.GetString("DeletingItem", resourceCulture);
            }
        }

        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }

        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        public static string EditData {
            get {
                return ResourceManager.GetString("EditData", resourceCulture);
            }
        }

        public static string ErrorDialogTitle {
            get {
                return ResourceManager.GetString("ErrorDialogTitle", resourceCulture);
            }
        }

        public static string InfoBoxAbort {
            get {
                return ResourceManager.GetString("InfoBoxAbort", resourceCulture);
            }
        }

        public static string InfoBoxCancel {
            get {
                return ResourceManager.GetString("InfoBoxCancel", resourceCulture);
            }
        }

        public static string InfoBoxIgnore {
            get {
                return ResourceManager.GetString("InfoBoxIgnore", resourceCulture);
            }
        }

        public static string InfoBoxLessBtn {
            get {
                return ResourceManager.GetString("InfoBoxLessBtn", resourceCulture);
            }
        }

        public static string InfoBoxMoreBtn {
            get {
                return ResourceManager.GetString("InfoBoxMoreBtn", resourceCulture);
            }
        }

        public static string InfoBoxNo {
            get {
                return ResourceManager.GetString("InfoBoxNo", resourceCulture);
            }
        }

        public static string InfoBoxNoMoreTechInfo {
            get {
                return ResourceManager.GetString("InfoBoxNoMoreTechInfo", resourceCulture);
            }
        }

        public static string InfoBoxNoMoreUserInfo {
            get {
                return ResourceManager.GetString("InfoBoxNoMoreUserInfo", resourceCulture);
            }
        }

        public static string InfoBoxOK {
            get {
                return ResourceManager.GetString("InfoBoxOK", resourceCulture);
            }
        }

        public static string InfoBoxRetry {
            get {
                return ResourceManager.GetString("InfoBoxRetry", resourceCulture);
            }
        }

        public static string InfoBoxYes {
            get {
                return ResourceManager.GetString("InfoBoxYes", resourceCulture);
            }
        }

        public static string InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD {
            get {
                return ResourceManager.GetString("InfoBox_EX_CANNOT_COPY_TO_CLIPBOARD", resourceCulture);
            }
        }

        public static string MayDeleteCurrentRow {
            get {
                return ResourceManager.GetString("MayDeleteCurrentRow", resourceCulture);
            }
        }

        public static string NewData {
            get {
                return ResourceManager.GetString("NewData", resourceCulture);
            }
        }

        public static string NewDataFailed {
            get {
                return ResourceManager.GetString("NewDataFailed", resourceCulture);
            }
        }

        public static string NoName {
            get {
                return ResourceManager.GetString("NoName", resourceCulture);
            }
        }

        public static string NoResults {
            get {
                return ResourceManager.GetString("NoResults", resourceCulture);
            }
        }

        public static string NotManagetReadDataType {
            get {
                return ResourceManager.GetString("NotManagetReadDataType", resourceCulture);
            }
        }

        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }

        public static string OnDataChanged {
            get {
                return ResourceManager.GetString("OnDataChanged", resourceCulture);
            }
        }

        public static string PrepareParamsForReadData {
            get {
                return ResourceManager.GetString("PrepareParamsForReadData", resourceCulture);
            }
        }

        public static string RUSureCancelChanges {
            get {
                return ResourceManager.GetString("RUSureCancelChanges", resourceCulture);
            }
        }

        public static string ReadData {
            get {
                return ResourceManager.GetString("ReadData", resourceCulture);
            }
        }

        public static string ReadDataChildCascade {
            get {
                return ResourceManager.GetString("ReadDataChildCascade", resourceCulture);
            }
        }

        public static string ReadDataFailed {
            get {
                return ResourceManager.GetString("ReadDataFailed", resourceCulture);
            }
        }

        public static string ReadDataSubscrs {
            get {
                return ResourceManager.GetString("ReadDataSubscrs", resourceCulture);
            }
        }

        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        public static string SearchNullText {
            get {
                return ResourceManager.GetString("SearchNullText", resourceCulture);
            }
        }

        public static string SortByAlphabet {
            get {
                return ResourceManager.GetString("SortByAlphabet", resourceCulture);
            }
        }

        public static string SortByCategory {
            get {
                return ResourceManager.GetString("SortByCategory", resourceCulture);
            }
        }

        public static string StepOfSteps {
            get {
                return ResourceManager.GetString("StepOfSteps", resourceCulture);
            }
        }

        public static string Use {
            get {
                return ResourceManager.GetString("Use", resourceCulture);
            }
        }

        public static string ValidateData {
            get {
                return ResourceManager.GetString("ValidateData", resourceCulture);
            }
        }

        public static string ValidateDataFailed {
            get {
                return ResourceManager.GetString("ValidateDataFailed", resourceCulture);
            }
        }

        public static string WantSaveChanges {
            get {
                return ResourceManager.GetString("WantSaveChanges", resourceCulture);
            }
        }

        public static string WriteData {
            get {
                return ResourceManager.GetString("WriteData", resourceCulture);
            }
        }

        public static string WriteDataFailed {
            get {
                return ResourceManager.GetString("WriteDataFailed", resourceCulture);
            }
        }

        public static Bitmap ImageSmallSkull {
            get {
                object obj = ResourceManager.GetObject("ImageSmallSkull", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        public static Bitmap WizardImage {
            get {
                object obj = ResourceManager.GetObject("WizardImage", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
    }
}
