// PrilaDex.UI.UserControls.SystemTools: PrilaDex.BankTransfer.UI's StatementOperationsControl imports this namespace without using anything
// from it (no file of the repository holds it; it stands for a part of the product's UI library that is not in this
// repository). It holds one internal type so the using directive resolves.
namespace PrilaDex.UI.UserControls.SystemTools { internal static class NamespaceHolder { } }
