// Namespaces the files of this part in the build import without using anything from them (BankAccountFeatures imports
// PrilaDex.Defs; they stand for assemblies of the product that are not in this repository).
// Each holds one internal type so the using directives resolve.
namespace PrilaDex.Defs { internal static class NamespaceHolder { } }
// BankSystemControl imports PrilaDex.Subjects.UI, BankAccountsDetailsControl Lorvomex.Common.Users.PermissionsSystem,
// Lorvomex.Common.Subjects.BILLING and PrilaDex.BankTransfer.Service.DocumentSystem, without using anything from them.
namespace PrilaDex.Subjects.UI { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Users.PermissionsSystem { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Subjects.BILLING { internal static class NamespaceHolder { } }
namespace PrilaDex.BankTransfer.Service.DocumentSystem { internal static class NamespaceHolder { } }
// The transfer editors' files import these without using anything from them: the lookups and validation rules of the
// subjects (Lorvomex.Common.Subjects.Lookups, .Lookups.Support, .Lookups.Controls, Lorvomex.Common.Subjects.UI.ValidationRules),
// user and rights helpers (Lorvomex.Common.Users.ExtensionMethods, Lorvomex.Common.StructTree.RightsManager), the
// product's bank and banking info services (PrilaDex.Bank.Service, PrilaDex.BankingInfo, PrilaDex.BankDocuments.Service),
// its error handling (PrilaDex.UI.ErrorHandling) and namespaces of the host's documents system that hold nothing they
// use (PrilaDex.Documents.Service, .Controls, .UI.Dialogs, PrilaDex.DocumentsSystem.Controls,
// PrilaDex.DocumentsRepository.Services, .Definitions).
namespace Lorvomex.Common.Subjects.Lookups { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Subjects.Lookups.Support { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Subjects.Lookups.Controls { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Subjects.UI.ValidationRules { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.Users.ExtensionMethods { internal static class NamespaceHolder { } }
namespace Lorvomex.Common.StructTree.RightsManager { internal static class NamespaceHolder { } }
namespace PrilaDex.Bank.Service { internal static class NamespaceHolder { } }
namespace PrilaDex.BankingInfo { internal static class NamespaceHolder { } }
namespace PrilaDex.BankDocuments.Service { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.ErrorHandling { internal static class NamespaceHolder { } }
namespace PrilaDex.Documents.Service { internal static class NamespaceHolder { } }
namespace PrilaDex.Documents.Controls { internal static class NamespaceHolder { } }
namespace PrilaDex.Documents.UI.Dialogs { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsSystem.Controls { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsRepository.Services { internal static class NamespaceHolder { } }
namespace PrilaDex.DocumentsRepository.Definitions { internal static class NamespaceHolder { } }
