namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Xml;
    using System.Text;
    using System.IO;
    using System.Collections.Generic;
    using System.Diagnostics;
    using PrilaDex.Common.Interfaces;
    using PrilaDex.Common.Metadata.API.DTO;
    using PrilaDex.Common.Metadata.API.Extensions;
    using PrilaDex.Common.Metadata.API.Services;
    using Microsoft.CSharp.RuntimeBinder;
    using System.Reflection;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;

    /// <summary>
    /// Class used for generated wrapper code that allows access to data using intellisense
    /// </summary>
    public class CustomizationClassesCreator : WrapperClassesCreator
    {
        /// <summary>
        /// Customization namespace
        /// </summary>
        public static readonly string CustomizationNamespace = "PrilaDex.Customization.";

        /// <summary>
        /// Customization class name
        /// </summary>
        public static readonly string CustomizationClassName = "CustomizationEntry";

        /// <summary>
        /// Constructor parameter name
        /// </summary>
        public static readonly string ConstructParameter = "metadataService";

        /// <summary>
        /// Method parameter name
        /// </summary>
        public static readonly string MethodParameter = "args";

        /// <summary>
        /// Name for shared class use for customization
        /// </summary>
        private const string SharedClass = "SharedClass";

        /// <summary>
        /// CustomizationClassesCreator constructor
        /// </summary>
        /// <param name="dataMetadataService">Data/UI metadata service </param>
        public CustomizationClassesCreator(IDataMetadataService dataMetadataService) : base(dataMetadataService) { }

        /// <summary>
        /// Gets a source code using at this string (remove duplicates)
        /// </summary>
        /// <param name="usings">Set using (ex: using a.b.c; using a.b.c)</param>
        /// <returns>Source code for usings</returns>
        public static string GetUsings(string usings)
        {
            // Input is a blob of using statements. Example: "using A; using B;using A;" yields the
            // lines "using A;" and "using B;".
            var result = new StringBuilder();
            var added = new List<string>();
            // Only the leading "using" keyword of each statement is removed, so namespace names
            // stay whole.
            var coll = usings.Split(';');
            foreach (var item in coll)
            {
                var u = item.TrimStart().TrimEnd();
                if (u.StartsWith("using") && (u.Length == 5 || char.IsWhiteSpace(u[5])))
                {
                    u = u.Substring(5).Trim();
                }
                // Duplicates are compared after trimming, and the empty piece left after the last
                // ';' is skipped.
                if (!added.Contains(u) && !string.IsNullOrEmpty(u))
                {
                    added.Add(u);
                    result.AppendLine($"using {u};");
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Gets customization namespace
        /// </summary>
        /// <param name="dataXPath">Customization path</param>
        /// <returns>Namespace for customization class</returns>
        public static string GetNamespace(string dataXPath) => CustomizationNamespace + dataXPath.Replace(XPathExtensions.Root, "");
        
        /// <summary>
        /// Gets customization full classname
        /// </summary>
        /// <param name="dataXPath">Customization path</param>
        /// <returns>Full class name (namespace.class name)</returns>
        public static string GetFullClassName(string dataXPath) => GetNamespace(dataXPath) + "." + CustomizationClassName;

        /// <summary>
        /// Gets default main types
        /// </summary>
        public static List<Type> GetMainTypes() =>
            new List<Type>() { typeof(int), typeof(IQueryable), typeof(List<>), typeof(DataTable), typeof(Debug),
                            typeof(System.Linq.Enumerable), typeof(XmlDocument), typeof(XDocument), typeof(List<>), typeof(XmlElementAttribute), typeof(PossibleResults),
                            typeof(SimpleTypeWrapper<>), typeof(CustomizationArgs), typeof(PrilaDex.Common.Metadata.API.Const.UIMetadataName), 
                            typeof(PrilaDex.Common.Metadata.API.Enums.CommonOperations), typeof(XPathExtensions), typeof(IDataAndUIMetadataManipulationService), typeof(Microsoft.CSharp.RuntimeBinder.Binder) };

        /// <summary>
        /// Gets set of default assemblies 
        /// </summary>
        /// <param name="appDomainReferences">if true (current executable assemblie + all appdomain loaded assemblies, 
        /// otherwise default assemblies necessary for compilation)</param>
        /// <param name="mainTypes">set of types for we need to extract assemblies</param>
        public static List<string> GetDefaultAssemblies(bool appDomainReferences, List<Type> mainTypes = null)
        {
            List<string> defaultAssemblies = null;
            if (appDomainReferences)
            {
                var tmpDir = Path.GetTempPath();
                defaultAssemblies = new List<string>();
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    try
                    {
                        // Dynamic assemblies have no location on disk and cannot be referenced by
                        // the compiler.
                        if (!assembly.IsDynamic)
                        {
                            // Assemblies under the temp folder are skipped, which also leaves out
                            // earlier in-memory customization builds.
                            if (!defaultAssemblies.Contains(assembly?.Location) &&
                                assembly != null && assembly.Location?.StartsWith(tmpDir) == false)
                            {
                                defaultAssemblies.Add(assembly.Location);
                            }
                        }
                    }
                    catch { }
                }
            }
            else
            {
                // Only the assemblies that contain the main types are used; duplicate types such
                // as List<> collapse into one location.
                defaultAssemblies = (mainTypes ?? GetMainTypes()).Select(x => x.Assembly.Location).Distinct().ToList();
            }

            defaultAssemblies.Sort();
            // Empty locations are dropped; sorting first gives a stable order to the reference
            // list.
            return defaultAssemblies.Distinct().Where(x => !string.IsNullOrEmpty(x)).ToList();
        }

        /// <summary>
        /// Gets set of assemblies locations for a set of definitions
        /// </summary>
        /// <param name="definitions">Definitions</param>
        /// <param name="mainTypes">Base assemblies</param>
        public static List<string> GetAssemblies(List<CustomizationDefinition> definitions, List<Type> mainTypes = null)
        {
            // If any definition asks for app domain references, the whole compilation uses them.
            var result = GetDefaultAssemblies(definitions.Any(x => x.AppDomainReferences), mainTypes);

            foreach (var def in definitions.Where(x => !string.IsNullOrWhiteSpace(x.AdditionalAssemblies)))
            {
                // One assembly per line, and both Windows and Unix line endings are accepted.
                foreach (var fullyQualifiedAssemblyName in def.AdditionalAssemblies?.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var fName = fullyQualifiedAssemblyName.Trim();

                    try
                    {
                        // The line is first treated as an assembly name and resolved to its
                        // location.
                        var loadedAssembly = Assembly.Load(fName);
                        result.Add(loadedAssembly.Location);
                    }
                    catch
                    {
                        // If loading fails, the text is kept as a file path; a missing file is
                        // reported later by Compile.
                        result.Add(fName);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets customization class default usings
        /// </summary>
        /// <returns>usings string</returns>
        public static string GetDefaultUsings()
        {
            // Default usings follow GetMainTypes, so adding a type there also adds its namespace
            // here.
            return string.Join(Environment.NewLine, GetMainTypes().Select(x => "using " + x.Namespace + ";").Distinct());
        }

        /// <summary>
        /// Gest source code header and footer for a shared class
        /// </summary>
        /// <param name="def">Definition</param>
        /// <param name="s1">header code</param>
        /// <param name="s2">footer code</param>
        /// <param name="generateClassInstace">do not use</param>
        /// <param name="idents">proper identation code</param>
        public static void GetSharedClassHeaderAndFooter(CustomizationDefinition def, out string s1, out string s2, bool generateClassInstace = true, string idents = "")
        {
            var sb = new StringBuilder();
            // The class name gets the definition prefix so that shared classes from different
            // definitions do not clash.
            sb.AppendLine(idents + "static class " + def.Prefix + SharedClass);
            sb.Append(idents + "{");
            s1 = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine(idents + "}");
            // The footer is trimmed so that the caller's AppendLine controls the final newline.
            s2 = sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Gets source code for function header
        /// </summary>
        /// <param name="def">definition</param>
        /// <param name="fun">function</param>
        /// <param name="s1">header code</param>
        /// <param name="s2">footer code</param>
        /// <param name="generateSharedCode">true/false</param>
        public static void GetFunctionHeaderAndFooter(CustomizationDefinition def, CustomizationFunction fun, out string s1, out string s2, bool generateSharedCode = false)
        {
            var sb = new StringBuilder();
            if (generateSharedCode)
            {
                // This wrapper is only emitted for shared-code views; Generate calls this without
                // it and writes the methods inside its own class.
                sb.AppendLine("public class " + CustomizationClassName + " : " + def.DataXPath.Replace(XPathExtensions.Root, "")); 
                sb.AppendLine("{");
            }
            // The method name comes from GetFullName with the definition, so functions from
            // different definitions can have distinct names.
            sb.AppendLine("    public CustomizationResult " + fun.GetFullName(def) + "(CustomizationArgs " + MethodParameter + ")");
            sb.AppendLine("    {");
            // The user's function body is placed after this line and may set res before the footer
            // returns it.
            sb.Append("        var res = new CustomizationResult();");
            s1 = sb.ToString();

            sb = new StringBuilder();
            sb.AppendLine("        return res;");
            sb.AppendLine("    }");
            if (generateSharedCode)
            {
                sb.AppendLine("}"); 
            }
            s2 = sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Default shared code (empty)
        /// </summary>
        public static string GetDefaultSharedCode() => string.Empty;

        /// <summary>
        /// Get default code for a function
        /// </summary>
        public static string GetDefaultFunctionBody()
        {
            var sb = new StringBuilder();
            sb.AppendLine("        if (" + MethodParameter + ".IsExecute)");
            sb.AppendLine("        {");
            sb.AppendLine("        }");
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Generates a code for a customization path
        /// </summary>
        /// <param name="dataXPath">Path</param>
        /// <param name="definitions">Definitions (for a given path)</param>
        /// <returns>Generated code</returns>
        public string Generate(string dataXPath, List<CustomizationDefinition> definitions)
        {
            // Disabled definitions contribute neither usings, shared code nor functions.
            var notDisabled = definitions.Where(x => !x.Disabled);

            var sb = new StringBuilder();
            var sb_using = new StringBuilder();

            sb_using.AppendLine(GetDefaultUsings());
            foreach (var us in notDisabled.Select(x => x.UsingsCode).Where(x => !string.IsNullOrWhiteSpace(x)))
            {
                sb_using.AppendLine(us);
            }

            // Default and user usings are merged before GetUsings, so a using supplied twice is
            // emitted only once.
            sb.AppendLine(GetUsings(sb_using.ToString()));
            using (new BlockCreator(sb, "namespace " + GetNamespace(dataXPath) + Environment.NewLine + "{", "}"))
            {
                // The base wrapper classes come first, because the entry class derives from
                // MainBusinessClassName.
                sb.AppendLine(Generate(dataXPath));
                var lightCreator = new LightClassesCreator(dataMetadataService, false, false);
                sb.AppendLine(lightCreator.Generate(dataXPath));

                sb.AppendLine("/// <summary>" + CustomizationClassName + " - generated from customization definition</summary>");
                using (new BlockCreator(sb, "public class " + CustomizationClassName + " : " + MainBusinessClassName + Environment.NewLine + "{", "}"))
                {
                    sb.AppendLine("    public " + CustomizationClassName + "(IDataAndUIMetadataManipulationService " + ConstructParameter + ")");
                    sb.AppendLine("    {");
                    // Generated scripts can call InsertBreakpoint to stop in a debugger.
                    sb.AppendLine("        this.InsertBreakpoint = new Action(System.Diagnostics.Debugger.Break);");
                    // The data path is embedded as a C# string literal; a quote in it would break
                    // the generated code.
                    sb.AppendLine("        Create(" + ConstructParameter + ", null, \"" + dataXPath + "\");");
                    sb.AppendLine("    }");
                    foreach (var def in notDisabled)
                    {
                        sb.AppendLine();
                        sb.AppendLine("    // " + def.Name);
                        if (!string.IsNullOrWhiteSpace(def.SharedCode))
                        {
                            // Shared code is emitted as a nested static class inside the entry
                            // class.
                            GetSharedClassHeaderAndFooter(def, out var s3, out var s4, true, codeIndent);
                            sb.AppendLine(s3);
                            sb.AppendLine(def.SharedCode);
                            sb.AppendLine(s4);
                        }

                        foreach (var fun in def.Functions.Where(x => !x.Disabled))
                        {
                            GetFunctionHeaderAndFooter(def, fun, out var s1, out var s2);
                            sb.AppendLine(s1);
                            
                            // An empty function body still produces a valid method that returns a
                            // new result.
                            if (!string.IsNullOrEmpty(fun.Code))
                            {
                                sb.AppendLine(fun.Code);
                            }

                            sb.AppendLine(s2); 
                        }                        
                    }                 
                }
            }

            return sb.ToString();
        }

        
    }
}
