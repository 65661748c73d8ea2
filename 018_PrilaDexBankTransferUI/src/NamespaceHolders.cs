// Namespaces the files of this part in the build import without using anything from them (BankAccountFeatures imports
// PrilaDex.Defs, CodeSWIFTFeature and CurrencyFeature PrilaDex.DocumentsSystem.UI, StatementOperationsFilter
// PrilaDex.DocumentsSystem.UI.Controls; they stand for assemblies of the product that are not in this repository).
// Each holds one internal type so the using directives resolve.
namespace PrilaDex.Defs { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsSystem.UI { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsSystem.UI.Controls { internal static class NamespaceHolder { } }
// BankSystemControl imports PrilaDex.Subjects.UI, BankAccountsDetailsControl Lorvomex.Common.Users.PermissionsSystem,
// Lorvomex.Common.Subjects.BILLING and PrilaDex.BankTransfer.Service.DocumentSystem, without using anything from them.
namespace PrilaDex.Subjects.UI { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Users.PermissionsSystem { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Subjects.BILLING { internal static class NamespaceHolder { } }
namespace PrilaDex.BankTransfer.Service.DocumentSystem { internal static class NamespaceHolder { } }
