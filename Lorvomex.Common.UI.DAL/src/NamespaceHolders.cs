// Namespace that files of other parts import without using anything from it: the MS SQL plugin's AttachedDBSummaryPage
// (Lorvomex.Modules.DALPlugin.MSSQL) imports Lorvomex.Common.UI.DAL.Attach; the attach summary it shows stands in Lorvomex.Modules.DALPlugin.MSSQL (AttachedDBSummaryCtrl) and
// the provider interface it implements in Lorvomex.Common.UI (IAttachedDBSummaryProvider). It holds one type so the using directive resolves.
namespace Lorvomex.Common.UI.DAL.Attach { internal static class NamespaceHolder { } }
