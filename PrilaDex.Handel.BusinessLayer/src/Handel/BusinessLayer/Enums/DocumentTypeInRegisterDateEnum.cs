/*
 * Chooses which document date serves as the register date; values run 1 to 5.
 */
namespace PrilaDex.Handel.BusinessLayer.Enums
{
    public enum DocumentTypeInRegisterDateEnum : short
    {
        SaleDate = 1,
        IssueDate,
        ForeignDocumentDate,
        TransferDate,
        PurchaseDate
    }
}
