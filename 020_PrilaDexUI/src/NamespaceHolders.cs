// Namespaces the files of this part import without using anything from them (they stand in other
// assemblies of the product that are not in this repository). Each holds one internal type so the
// using directives resolve.
namespace PrilaDex.UI.Change.Name { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Change.Address { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Change.Location { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Change.AccountData { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Change.VatPayerStatus { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Config { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.FeatureInterfaces { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Services { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Utilities { internal static class NamespaceHolder { } }
