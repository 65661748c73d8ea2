using System;
using System.CodeDom.Compiler;
using System.Linq;

namespace PrilaDex.Common.Platform.Scripting.Compiler.Compiler
{
    /// <summary>
    /// The source did not compile; Result holds the compiler's errors (callers may add their own).
    /// </summary>
    public class CodeDomCompilerException : Exception
    {
        public CodeDomCompilerException(CompilerResults result)
            : base(string.Join(Environment.NewLine, result.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString())))
        {
            Result = result;
        }

        public CompilerResults Result { get; }
    }
}
