// Stand-in for mxDefApi, the definitions interop of the native payroll program: the namespace is named in a
// `using` directive of the project without any of its types being used; an internal marker keeps it present.
namespace mxDefApi { internal static class NamespaceMarker { } }
