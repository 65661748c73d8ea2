using System.Collections.Generic;
using System.Reflection;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Script;

namespace PrilaDex.Common.Platform.Scripting.CodeIntellisense
{
    /// <summary>
    /// The source of the code completion of a script editor: the script's layout, the assemblies whose types
    /// the completion offers and the folder of their documentation files. The completion itself is the code
    /// editor's (CodeTextEditor, not written: see the csproj); CustomizeIntellisenseService builds these
    /// sources, the customization editor takes them.
    /// </summary>
    public class CSharpCompletion
    {
        public CSharpCompletion(ICSharpScriptBuilder script, List<Assembly> references)
            : this(script, references, null)
        {
        }

        public CSharpCompletion(ICSharpScriptBuilder script, List<Assembly> references, string documentationPath)
        {
            Script = script;
            References = references ?? new List<Assembly>();
            DocumentationPath = documentationPath;
        }

        public ICSharpScriptBuilder Script { get; }

        public List<Assembly> References { get; }

        public string DocumentationPath { get; }
    }
}
