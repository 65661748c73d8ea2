// Namespaces the files of this part import without using anything from them (FilterNavigation imports them; they stand
// for assemblies of the product that are not in this repository). Each holds one internal type so the using
// directives resolve. UIController and LoginUtilities (left out) also import PrilaDex.UI.Change.*, PrilaDex.UI.Config
// and PrilaDex.UI.Utilities.
namespace PrilaDex.UI.FeatureInterfaces { internal static class NamespaceHolder { } }
namespace PrilaDex.UI.Services { internal static class NamespaceHolder { } }
