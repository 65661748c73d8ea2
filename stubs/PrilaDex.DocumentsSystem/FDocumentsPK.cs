// Stand-in for PrilaDex.DocumentsSystem.FDocumentsPK of the product's documents system (not in this repository): only
// the shortcuts of the operations generating and sending the static documents, which PrilaDex.Payroll.Application's CreateCompany looks up
// (FEKOperations.GetOperation(shortcut)) and grants. Each shortcut is declared once, here.
namespace PrilaDex.DocumentsSystem
{
    public static class FDocumentsPK
    {
        public const string StaticDocumentsGenerateOperation = "PK_StaticDocumentsGenerate";

        public const string StaticDocumentsSendOperation = "PK_StaticDocumentsSend";
    }
}
