// Namespace that files of other parts import without using anything from it: the MS SQL plugin's DBUserServerCtrl (Lorvomex.Modules.DALPlugin.MSSQL)
// imports Lorvomex.Common.DAL.UI; the DAL controls it uses stand in Lorvomex.Common.UI.DAL. It holds one type so
// the using directive resolves.
namespace Lorvomex.Common.DAL.UI { internal static class NamespaceHolder { } }
