/*
 * Turns the instructions into CodeDom compiler parameters, compiles the code text with one C#
 * provider kept for the compiler's lifetime, and returns the compiled assembly. A result holding
 * any error becomes a CodeDomCompilerException, while warnings alone do not stop it. Dispose
 * releases the provider, so Compile must not be called after it.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Compiler;

namespace PrilaDex.Common.Platform.Scripting.Compiler.Compiler
{
    /// <summary>
    /// Compiles C# source with the framework's CodeDom C# compiler, in memory or to the output
    /// assembly the instructions name; errors end in CodeDomCompilerException.
    /// </summary>
    public class CodeDomCompiler : IDisposable
    {
        private readonly CSharpCodeProvider provider = new CSharpCodeProvider();

        public Assembly Compile(ICompilerInstructions instructions)
        {
            if (instructions == null)
                throw new ArgumentNullException(nameof(instructions));

            var parameters = new CompilerParameters
            {
                GenerateExecutable = false,
                GenerateInMemory = instructions.GenerateInMemory,
                IncludeDebugInformation = instructions.DebugMode,
            };

            if (instructions.AssemblyLocations != null)
            {
                // Blank locations are dropped and repeats are kept once, so ["a.dll", "", "a.dll"]
                // adds only "a.dll".
                parameters.ReferencedAssemblies.AddRange(instructions.AssemblyLocations.Where(a => !string.IsNullOrEmpty(a)).Distinct().ToArray());
            }

            if (!string.IsNullOrEmpty(instructions.OutputAssembly))
            {
                parameters.OutputAssembly = instructions.OutputAssembly;
            }

            if (!string.IsNullOrEmpty(instructions.OutputDocumentationFile))
            {
                // This replaces any other compiler options, and the path is quoted so that spaces
                // in it do not split the switch.
                parameters.CompilerOptions = "/doc:\"" + instructions.OutputDocumentationFile + "\"";
            }

            // Null code compiles as an empty source instead of failing the call.
            var results = provider.CompileAssemblyFromSource(parameters, instructions.Code ?? string.Empty);
            if (results.Errors.HasErrors)
            {
                throw new CodeDomCompilerException(results);
            }

            return results.CompiledAssembly;
        }

        public void Dispose()
        {
            provider.Dispose();
        }
    }
}
