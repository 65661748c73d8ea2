// Stand-in for DevExpress: holders for DevExpress namespaces that the project's files import (using) but take
// no type from. Each namespace needs one type to exist; these are internal and do nothing.
namespace DevExpress.Utils.Drawing
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.XtraEditors.Drawing
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.XtraEditors.Filtering
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.Xpo.Helpers
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.XtraRichEdit.Fields
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.Printing.Native
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.XtraPrinting
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.XtraRichEdit.Import.Rtf
{
	internal static class NamespaceHolder { }
}

namespace DevExpress.RichEdit.Export.Doc
{
	internal static class NamespaceHolder { }
}
