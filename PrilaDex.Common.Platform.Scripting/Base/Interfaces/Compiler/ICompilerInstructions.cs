using System.Collections.Generic;

namespace PrilaDex.Common.Platform.Scripting.Base.Interfaces.Compiler
{
    /// <summary>
    /// What to compile and how: the C# source, the assemblies it references, and whether the
    /// assembly stays in memory or is written to OutputAssembly (with its documentation file).
    /// </summary>
    public interface ICompilerInstructions
    {
        string Code { get; set; }

        List<string> AssemblyLocations { get; set; }

        string Namespace { get; set; }

        string ClassName { get; set; }

        bool GenerateInMemory { get; set; }

        bool DebugMode { get; set; }

        int Version { get; set; }

        string OutputAssembly { get; set; }

        string OutputDocumentationFile { get; set; }
    }
}
