// Namespace that files of other parts import without using anything from it: the MS SQL plugin's AttachedDBSummaryPage
// (089) imports Lorvomex.Common.UI.DAL.Attach; the attach summary it shows stands in 089 (AttachedDBSummaryCtrl) and
// the provider interface it implements in 081 (IAttachedDBSummaryProvider). It holds one type so the using directive resolves.
namespace Lorvomex.Common.UI.DAL.Attach { internal static class NamespaceHolder { } }
