namespace ICSharpCode.NRefactory { internal static class NamespaceHolder { } }
namespace ICSharpCode.NRefactory.Ast { internal static class NamespaceHolder { } }
namespace PrilaDex.Common.Platform.Scripting.CodeEditor { internal static class NamespaceHolder { } }
namespace PrilaDex.Common.Platform.Scripting.CodeEditor.Attributes { internal static class NamespaceHolder { } }
namespace PrilaDex.Common.Platform.Scripting.CodeEditor.Interfaces { internal static class NamespaceHolder { } }
namespace PrilaDex.Common.Platform.Scripting.CodeIntellisense { internal static class NamespaceHolder { } }
namespace PrilaDex.Common.Platform.Scripting.CodeIntellisense.DTO { internal static class NamespaceHolder { } }
