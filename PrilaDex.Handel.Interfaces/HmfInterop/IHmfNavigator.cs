/*
 * Declares calls that open sales, purchase, inventory, payment and order documents by id, each
 * either read-only or editable, and that open or create a contractor kind.
 */
namespace PrilaDex.Handel.Interfaces.HmfInterop
{
    public interface IHmfNavigator
    {
        void OpenSalesDocument(int id, bool isReadOnly);

        void OpenPurchaseDocument(int id, bool isReadOnly);

        void OpenInventoryDocument(int id, bool isReadOnly);

        void OpenForeignOrder(int id, bool isReadOnly);

        void OpenPaymentDocument(int id, bool isReadOnly);

        void OpenOwnOrder(int id, bool isReadOnly);

        void OpenContractorKind(int id);

        void NewContractorKind();
    }
}
