// Namespace that files of other parts import without using anything from it: the MS SQL plugin's DBUserServerCtrl (089)
// imports Lorvomex.Common.DAL.UI; the DAL controls it uses stand in Lorvomex.Common.UI.DAL (082). It holds one type so
// the using directive resolves.
namespace Lorvomex.Common.DAL.UI { internal static class NamespaceHolder { } }
