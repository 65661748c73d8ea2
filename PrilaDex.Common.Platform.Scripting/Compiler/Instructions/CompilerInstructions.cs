/*
 * Settable instructions for one compilation, as CodeDomCompiler reads them: the code, the
 * referenced assembly paths, where the output goes and whether debug information is emitted.
 */
using System.Collections.Generic;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Compiler;

namespace PrilaDex.Common.Platform.Scripting.Compiler.Instructions
{
    public class CompilerInstructions : ICompilerInstructions
    {
        public string Code { get; set; }

        /// <summary>
        /// Starts empty rather than null, so references can be added at once.
        /// </summary>
        public List<string> AssemblyLocations { get; set; } = new List<string>();

        public string Namespace { get; set; }

        public string ClassName { get; set; }

        public bool GenerateInMemory { get; set; } = true;

        public bool DebugMode { get; set; }

        public int Version { get; set; }

        public string OutputAssembly { get; set; }

        public string OutputDocumentationFile { get; set; }
    }
}
