// Namespaces that files of this part import without using anything from them (CreateCompany imports PrilaDex.Defs and
// PrilaDex.Administration.BusinessLayer.Managers,
// ManagePermissionsHelper PrilaDex.Cyvetro.Dictionaries.Common; they stand for assemblies of the product that are not
// in this repository). Each holds one internal type so the using directives resolve.
namespace PrilaDex.Defs { internal static class NamespaceHolder { } }
namespace PrilaDex.Cyvetro.Dictionaries.Common { internal static class NamespaceHolder { } }
namespace PrilaDex.Administration.BusinessLayer.Managers { internal static class NamespaceHolder { } }
