/*
 * Compiles a C# snippet into an in-memory assembly and runs it. CreateCode wraps the snippet as
 * the body of a fixed method, and Compile builds it. Execute finds that method by the same fixed
 * names and invokes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Compiler;
using PrilaDex.Common.Platform.Scripting.Compiler.Compiler;
using PrilaDex.Common.Platform.Scripting.Compiler.Instructions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    /// <summary>
    /// Obsługuje kompilowanie przekazanego wyrażeniach, pozwalając na ich wykonanie
    /// </summary>
    public static class ExpressionCreator
    {
        private static readonly string _namespace = "PrilaDex.Common.Metadata";
        private static readonly string _className = "CalculatedExpression";
        private static readonly string _methodName = "Execute";

        /// <summary>
        /// Joins parameters as full type name plus name, comma-separated; (int, "a") and (string,
        /// "b") give System.Int32 a, System.String b.
        /// </summary>
        private static string GetParameters(IEnumerable<(Type Type, string Name)> inputParameters)
        {
            var args = new StringBuilder();

            foreach (var parameter in inputParameters)
            {
                if (args.Length > 0)
                    args.Append(", ");

                args.Append(parameter.Type.ToString() + " " + parameter.Name);
            }

            return args.ToString();
        }

        /// <summary>
        /// The expression becomes the method body, so it needs its own return statement. With int
        /// parameters a and b and an int result, return a + b; yields public System.Int32
        /// Execute(System.Int32 a, System.Int32 b) { return a + b; }.
        /// </summary>
        public static string CreateCode(string expression, IEnumerable<(Type Type, string Name)> inputParameters, Type resutType)
        {
            return $@"
                using System;
                using System.Collections.Generic;
                using System.Linq;
                namespace {_namespace} {{
                public class {_className} {{
                public {resutType.ToString()} {_methodName}({GetParameters(inputParameters)}) {{ {expression} }} }} }}"; ;
        }

        public static Assembly Compile(string code)
        {
            // Only the assemblies holding string and Enumerable are passed as references.
            ICompilerInstructions instructions = new CompilerInstructions()
            {
                AssemblyLocations = new List<string> { typeof(string).Assembly.Location, typeof(System.Linq.Enumerable).Assembly.Location },
                Code = code,
                GenerateInMemory = true,
                DebugMode = false
            };

            using (var compiler = new CodeDomCompiler())
            {
                return compiler.Compile(instructions);
            }
        }

        public static object Execute(Assembly assembly, IEnumerable<object> inputParameters)
        {
            var type = assembly.GetType($"{_namespace}.{_className}");
            var instance = Activator.CreateInstance(type);

            var method = type.GetMethod(_methodName);
            // Arguments are passed by position, so their order and count must match the parameter
            // list given to CreateCode.
            return method.Invoke(instance, inputParameters.ToArray());
        }

    }
}
