// Stand-in for DevExpress WPF (DevExpress.Xpf.Core.v22.2): namespaces that the project's files name in `using`
// directives without using any type of them. Each holds an internal marker only, so that the namespace exists.
namespace DevExpress.Xpf.Editors.Helpers { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Editors.ExpressionEditor.Native { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Grid.TreeList { internal static class NamespaceMarker { } }
