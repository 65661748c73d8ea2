// Stand-in for Cyvetro.Modules.Administration.ZENTEDEX.Common.PermissionData, the shortcuts of the operations of the
// payroll application's modules (declarations EDX, documents RDF) that PrilaDex.Payroll.Application's CreateCompany looks up by shortcut
// (FEKOperations.GetOperation(shortcut)) and grants. The payroll application hosts this .NET layer and is not in this
// repository; each shortcut is declared once, here.
namespace Cyvetro.Modules.Administration.ZENTEDEX.Common
{
    public static class PermissionData
    {
        public const string ModuleRight_EDX = "EDX_ModuleRight";
        public const string EDX_Permission_DeclarationSign = "EDX_Permission_DeclarationSign";
        public const string EDX_Permission_Deployment = "EDX_Permission_Deployment";
        public const string EDX_Permission_DeclarationDelete = "EDX_Permission_DeclarationDelete";
        public const string EDX_Permission_DeclarationSend = "EDX_Permission_DeclarationSend";

        public const string ModuleRight_RDF = "RDF_ModuleRight";
        public const string RDF_Permission_PoohUsing = "RDF_Permission_PoohUsing";
        public const string RDF_Permission_JpkDelete = "RDF_Permission_JpkDelete";
        public const string RDF_Permission_RemoveContractorAlignment = "RDF_Permission_RemoveContractorAlignment";
        public const string RDF_Permission_DocumentsSend = "RDF_Permission_DocumentsSend";
        public const string RDF_Permission_JpkSend = "RDF_Permission_JpkSend";
        public const string RDF_Permission_DocumentAcceptation = "RDF_Permission_DocumentAcceptation";
        public const string RDF_Permission_DocumentsEdit = "RDF_Permission_DocumentsEdit";
        public const string RDF_Permission_DocumentsImport = "RDF_Permission_DocumentsImport";
        public const string RDF_Permission_UnknownDocumentsConversion = "RDF_Permission_UnknownDocumentsConversion";
        public const string RDF_Permission_DocumentsDelete = "RDF_Permission_DocumentsDelete";
    }
}
