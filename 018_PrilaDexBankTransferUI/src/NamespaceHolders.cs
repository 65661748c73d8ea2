// Namespaces the files of this part in the build import without using anything from them (BankAccountFeatures imports
// PrilaDex.Defs, CodeSWIFTFeature and CurrencyFeature PrilaDex.DocumentsSystem.UI, StatementOperationsFilter
// PrilaDex.DocumentsSystem.UI.Controls; they stand for assemblies of the product that are not in this repository).
// Each holds one internal type so the using directives resolve.
namespace PrilaDex.Defs { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsSystem.UI { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsSystem.UI.Controls { internal static class NamespaceHolder { } }
