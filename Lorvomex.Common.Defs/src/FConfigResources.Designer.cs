using System;

namespace Lorvomex.Common.Defs {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class FConfigResources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal FConfigResources() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Lorvomex.Common.Defs.FConfigResources", typeof(FConfigResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ArgumentException {
            get { return ResourceManager.GetString("ArgumentException", resourceCulture); }
        }
        
        internal static string CantUndoPropertyValue {
            get { return ResourceManager.GetString("CantUndoPropertyValue", resourceCulture); }
        }
        
        internal static string CfgAttemptToOverwriteBusinessLineException {
            get { return ResourceManager.GetString("CfgAttemptToOverwriteBusinessLineException", resourceCulture); }
        }
        
        internal static string CfgAttemptToRegisteredEmptyBusinessLineException {
            get { return ResourceManager.GetString("CfgAttemptToRegisteredEmptyBusinessLineException", resourceCulture); }
        }
        
        internal static string CfgCleanOrphanedVersions {
            get { return ResourceManager.GetString("CfgCleanOrphanedVersions", resourceCulture); }
        }
        
        internal static string CfgConfigScopeNotConvertable {
            get { return ResourceManager.GetString("CfgConfigScopeNotConvertable", resourceCulture); }
        }
        
        internal static string CfgDefineEntity {
            get { return ResourceManager.GetString("CfgDefineEntity", resourceCulture); }
        }
        
        internal static string CfgDeinitialize {
            get { return ResourceManager.GetString("CfgDeinitialize", resourceCulture); }
        }
        
        internal static string CfgEntityDoesNotExist {
            get { return ResourceManager.GetString("CfgEntityDoesNotExist", resourceCulture); }
        }
        
        internal static string CfgErrorCommunicatingCfgServer {
            get { return ResourceManager.GetString("CfgErrorCommunicatingCfgServer", resourceCulture); }
        }
        
        internal static string CfgErrorCreatingStream {
            get { return ResourceManager.GetString("CfgErrorCreatingStream", resourceCulture); }
        }
        
        internal static string CfgFileNotFound {
            get { return ResourceManager.GetString("CfgFileNotFound", resourceCulture); }
        }
        
        internal static string CfgGetConvertableVersions {
            get { return ResourceManager.GetString("CfgGetConvertableVersions", resourceCulture); }
        }
        
        internal static string CfgGetEntityValue {
            get { return ResourceManager.GetString("CfgGetEntityValue", resourceCulture); }
        }
        
        internal static string CfgGetInstalledVersions {
            get { return ResourceManager.GetString("CfgGetInstalledVersions", resourceCulture); }
        }
        
        internal static string CfgInitialize {
            get { return ResourceManager.GetString("CfgInitialize", resourceCulture); }
        }
        
        internal static string CfgInstall {
            get { return ResourceManager.GetString("CfgInstall", resourceCulture); }
        }
        
        internal static string CfgIsInstalled {
            get { return ResourceManager.GetString("CfgIsInstalled", resourceCulture); }
        }
        
        internal static string CfgLoadConfig {
            get { return ResourceManager.GetString("CfgLoadConfig", resourceCulture); }
        }
        
        internal static string CfgLoadFile {
            get { return ResourceManager.GetString("CfgLoadFile", resourceCulture); }
        }
        
        internal static string CfgLoadUserConfig {
            get { return ResourceManager.GetString("CfgLoadUserConfig", resourceCulture); }
        }
        
        internal static string CfgNotRegisteredBusinessLineException {
            get { return ResourceManager.GetString("CfgNotRegisteredBusinessLineException", resourceCulture); }
        }
        
        internal static string CfgSaveConfig {
            get { return ResourceManager.GetString("CfgSaveConfig", resourceCulture); }
        }
        
        internal static string CfgSaveFile {
            get { return ResourceManager.GetString("CfgSaveFile", resourceCulture); }
        }
        
        internal static string CfgSaveUserConfig {
            get { return ResourceManager.GetString("CfgSaveUserConfig", resourceCulture); }
        }
        
        internal static string CfgScopeHaveNotBuiltInPath {
            get { return ResourceManager.GetString("CfgScopeHaveNotBuiltInPath", resourceCulture); }
        }
        
        internal static string CfgSetEntityValue {
            get { return ResourceManager.GetString("CfgSetEntityValue", resourceCulture); }
        }
        
        internal static string CfgSubscribe {
            get { return ResourceManager.GetString("CfgSubscribe", resourceCulture); }
        }
        
        internal static string CfgTryUpgrade {
            get { return ResourceManager.GetString("CfgTryUpgrade", resourceCulture); }
        }
        
        internal static string CfgUnDefineEntity {
            get { return ResourceManager.GetString("CfgUnDefineEntity", resourceCulture); }
        }
        
        internal static string CfgUnSubscribe {
            get { return ResourceManager.GetString("CfgUnSubscribe", resourceCulture); }
        }
        
        internal static string CfgUpgrade {
            get { return ResourceManager.GetString("CfgUpgrade", resourceCulture); }
        }
        
        internal static string CfgValueExists {
            get { return ResourceManager.GetString("CfgValueExists", resourceCulture); }
        }
        
        internal static string CheckIfConfigValueExists {
            get { return ResourceManager.GetString("CheckIfConfigValueExists", resourceCulture); }
        }
        
        internal static string ConfigScope_Database {
            get { return ResourceManager.GetString("ConfigScope_Database", resourceCulture); }
        }
        
        internal static string ConfigScope_Global {
            get { return ResourceManager.GetString("ConfigScope_Global", resourceCulture); }
        }
        
        internal static string ConfigScope_GlobalClientDependent {
            get { return ResourceManager.GetString("ConfigScope_GlobalClientDependent", resourceCulture); }
        }
        
        internal static string ConfigScope_Session {
            get { return ResourceManager.GetString("ConfigScope_Session", resourceCulture); }
        }
        
        internal static string ConfigScope_User {
            get { return ResourceManager.GetString("ConfigScope_User", resourceCulture); }
        }
        
        internal static string ConfigScope_Workstation {
            get { return ResourceManager.GetString("ConfigScope_Workstation", resourceCulture); }
        }
        
        internal static string ConfigScope_WorkstationClientDependent {
            get { return ResourceManager.GetString("ConfigScope_WorkstationClientDependent", resourceCulture); }
        }
        
        internal static string ConfigScope_WorkstationCommon {
            get { return ResourceManager.GetString("ConfigScope_WorkstationCommon", resourceCulture); }
        }
        
        internal static string EmptyObjectReference {
            get { return ResourceManager.GetString("EmptyObjectReference", resourceCulture); }
        }
        
        internal static string ErrorDialogTitle {
            get { return ResourceManager.GetString("ErrorDialogTitle", resourceCulture); }
        }
        
        internal static string EX_CFG_CANNOT_ACCESS_FILE {
            get { return ResourceManager.GetString("EX_CFG_CANNOT_ACCESS_FILE", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigCannotSaveScopeException {
            get { return ResourceManager.GetString("EX_CFG_ConfigCannotSaveScopeException", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigEntityNotFoundException {
            get { return ResourceManager.GetString("EX_CFG_ConfigEntityNotFoundException", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigEntryScopeStorageCreatedWarning {
            get { return ResourceManager.GetString("EX_CFG_ConfigEntryScopeStorageCreatedWarning", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigEntryScopeUpgradeFailedWarning {
            get { return ResourceManager.GetString("EX_CFG_ConfigEntryScopeUpgradeFailedWarning", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigOperationNotSupportedException {
            get { return ResourceManager.GetString("EX_CFG_ConfigOperationNotSupportedException", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigScopeNotFoundException {
            get { return ResourceManager.GetString("EX_CFG_ConfigScopeNotFoundException", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigStreamInvalidException {
            get { return ResourceManager.GetString("EX_CFG_ConfigStreamInvalidException", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigUpgradeException {
            get { return ResourceManager.GetString("EX_CFG_ConfigUpgradeException", resourceCulture); }
        }
        
        internal static string EX_CFG_ConfigUpgradeSuccessMessage {
            get { return ResourceManager.GetString("EX_CFG_ConfigUpgradeSuccessMessage", resourceCulture); }
        }
        
        internal static string EX_CFG_NOT_WORKING_WITH_SERVER {
            get { return ResourceManager.GetString("EX_CFG_NOT_WORKING_WITH_SERVER", resourceCulture); }
        }
        
        internal static string EX_CFG_SERVER_BAD_BUSINESSLINE {
            get { return ResourceManager.GetString("EX_CFG_SERVER_BAD_BUSINESSLINE", resourceCulture); }
        }
        
        internal static string EX_CFG_SERVER_EMPTY_BUSINESSLINE {
            get { return ResourceManager.GetString("EX_CFG_SERVER_EMPTY_BUSINESSLINE", resourceCulture); }
        }
        
        internal static string EX_CFG_SERVER_UNEXPECTED_RESPONSE {
            get { return ResourceManager.GetString("EX_CFG_SERVER_UNEXPECTED_RESPONSE", resourceCulture); }
        }
        
        internal static string EX_CFG_STREAM_RETRIEVE {
            get { return ResourceManager.GetString("EX_CFG_STREAM_RETRIEVE", resourceCulture); }
        }
        
        internal static string EX_CIDENTIFIER_FORMAT {
            get { return ResourceManager.GetString("EX_CIDENTIFIER_FORMAT", resourceCulture); }
        }
        
        internal static string EX_CONFIG_NOT_INITIALIZED {
            get { return ResourceManager.GetString("EX_CONFIG_NOT_INITIALIZED", resourceCulture); }
        }
        
        internal static string EX_DELEGATE_DECLARATION_NOT_VALID {
            get { return ResourceManager.GetString("EX_DELEGATE_DECLARATION_NOT_VALID", resourceCulture); }
        }
        
        internal static string EX_DELEGATE_RUN_FAILED {
            get { return ResourceManager.GetString("EX_DELEGATE_RUN_FAILED", resourceCulture); }
        }
        
        internal static string EX_HANDLER_INVOKE_ERROR {
            get { return ResourceManager.GetString("EX_HANDLER_INVOKE_ERROR", resourceCulture); }
        }
        
        internal static string EX_IDENTIFIER_ACCESS_FIX {
            get { return ResourceManager.GetString("EX_IDENTIFIER_ACCESS_FIX", resourceCulture); }
        }
        
        internal static string EX_NOT_IMPLEMENTED {
            get { return ResourceManager.GetString("EX_NOT_IMPLEMENTED", resourceCulture); }
        }
        
        internal static string EX_NOT_INITIALIZED {
            get { return ResourceManager.GetString("EX_NOT_INITIALIZED", resourceCulture); }
        }
        
        internal static string EX_NOT_SUPPORTED {
            get { return ResourceManager.GetString("EX_NOT_SUPPORTED", resourceCulture); }
        }
        
        internal static string EX_RESULT_ALREADY_ROOTED {
            get { return ResourceManager.GetString("EX_RESULT_ALREADY_ROOTED", resourceCulture); }
        }
        
        internal static string EX_RESULT_STATE_CHANGE_LOCKED {
            get { return ResourceManager.GetString("EX_RESULT_STATE_CHANGE_LOCKED", resourceCulture); }
        }
        
        internal static string EX_SERVER_NOT_RUNNING {
            get { return ResourceManager.GetString("EX_SERVER_NOT_RUNNING", resourceCulture); }
        }
        
        internal static string EX_SRV_ABORTED {
            get { return ResourceManager.GetString("EX_SRV_ABORTED", resourceCulture); }
        }
        
        internal static string EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION {
            get { return ResourceManager.GetString("EX_SRV_INSIDE_THREAD_ACCESS_VIOLATION", resourceCulture); }
        }
        
        internal static string EX_SRV_OUTSIDE_THREAD_ACCESS_VIOLATION {
            get { return ResourceManager.GetString("EX_SRV_OUTSIDE_THREAD_ACCESS_VIOLATION", resourceCulture); }
        }
        
        internal static string EX_SRV_THREAD_NOT_STOPPED_ON_TIME {
            get { return ResourceManager.GetString("EX_SRV_THREAD_NOT_STOPPED_ON_TIME", resourceCulture); }
        }
        
        internal static string EX_SRV_UNEXPECTEDLY_ENDED {
            get { return ResourceManager.GetString("EX_SRV_UNEXPECTEDLY_ENDED", resourceCulture); }
        }
        
        internal static string EX_VALIDATION_FAILED {
            get { return ResourceManager.GetString("EX_VALIDATION_FAILED", resourceCulture); }
        }
        
        internal static string EX_VALIDATION_RULES_ERROR {
            get { return ResourceManager.GetString("EX_VALIDATION_RULES_ERROR", resourceCulture); }
        }
        
        internal static string EX_VALIDATOR_INTERNAL_ERROR {
            get { return ResourceManager.GetString("EX_VALIDATOR_INTERNAL_ERROR", resourceCulture); }
        }
        
        internal static string GetPropertyValue {
            get { return ResourceManager.GetString("GetPropertyValue", resourceCulture); }
        }
        
        internal static string NTWRK_ERROR_ACCESSING_SOCKET {
            get { return ResourceManager.GetString("NTWRK_ERROR_ACCESSING_SOCKET", resourceCulture); }
        }
        
        internal static string NTWRK_ERROR_WRITING_NETWORK {
            get { return ResourceManager.GetString("NTWRK_ERROR_WRITING_NETWORK", resourceCulture); }
        }
        
        internal static string NullStreamRetrieved {
            get { return ResourceManager.GetString("NullStreamRetrieved", resourceCulture); }
        }
        
        internal static string ObjectHasNoPropertyWithRequestedName {
            get { return ResourceManager.GetString("ObjectHasNoPropertyWithRequestedName", resourceCulture); }
        }
        
        internal static string PropertyCantBeRead {
            get { return ResourceManager.GetString("PropertyCantBeRead", resourceCulture); }
        }
        
        internal static string PropertyCantBeWritten {
            get { return ResourceManager.GetString("PropertyCantBeWritten", resourceCulture); }
        }
        
        internal static string RunWithCommonData {
            get { return ResourceManager.GetString("RunWithCommonData", resourceCulture); }
        }
        
        internal static string ServerNotRunningButNoInfoWhy {
            get { return ResourceManager.GetString("ServerNotRunningButNoInfoWhy", resourceCulture); }
        }
        
        internal static string ServerTimedOutWhileCommunicating {
            get { return ResourceManager.GetString("ServerTimedOutWhileCommunicating", resourceCulture); }
        }
        
        internal static string SetPropertyValue {
            get { return ResourceManager.GetString("SetPropertyValue", resourceCulture); }
        }
        
        internal static string SetTracingDetailLevel {
            get { return ResourceManager.GetString("SetTracingDetailLevel", resourceCulture); }
        }
        
        internal static string SrvRunThreadMethod {
            get { return ResourceManager.GetString("SrvRunThreadMethod", resourceCulture); }
        }
        
        internal static string SrvStarting {
            get { return ResourceManager.GetString("SrvStarting", resourceCulture); }
        }
        
        internal static string SrvWorkProgress {
            get { return ResourceManager.GetString("SrvWorkProgress", resourceCulture); }
        }
        
        internal static string UnknownServerResponse {
            get { return ResourceManager.GetString("UnknownServerResponse", resourceCulture); }
        }
        
        internal static string WN_PARAMETERS_NOT_STORED__CONFIG_NOT_INITED {
            get { return ResourceManager.GetString("WN_PARAMETERS_NOT_STORED__CONFIG_NOT_INITED", resourceCulture); }
        }
    }
}
