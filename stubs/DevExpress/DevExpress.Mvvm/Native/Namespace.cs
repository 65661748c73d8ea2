// Stand-in for DevExpress MVVM (DevExpress.Mvvm.v22.2): DevExpress.Mvvm.Native is named in a `using` directive of the
// project without any of its types being used; an internal marker keeps the namespace present.
namespace DevExpress.Mvvm.Native { internal static class NamespaceMarker { } }
