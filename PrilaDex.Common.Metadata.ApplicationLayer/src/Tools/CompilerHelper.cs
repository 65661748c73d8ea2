namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools
{
    using System;
    using System.Text;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using PrilaDex.App.Interfaces;
    using PrilaDex.Common.Tools;
    using PrilaDex.Common.Metadata.API.Extensions;
    using PrilaDex.Common.Metadata.API.DTO;
    using PrilaDex.Common.Metadata.API.Services;
    using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
    using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Compiler;
    using PrilaDex.Common.Platform.Scripting.Compiler.Compiler;
    using PrilaDex.Common.Platform.Scripting.Compiler.Instructions;

    /// <summary>
    /// Class that compile a customization at runtime
    /// </summary>
    public class CompilerHelper
    {
        /// <summary>
        /// A reference to the customization params data access (required to retrieve customizationParams)
        /// </summary>
        private readonly ICustomizationParamsRepository customizationParamsRepository;
        /// <summary>
        /// Class used to generate the customization class
        /// </summary>
        private readonly CustomizationClassesCreator customizationClassesCreator;
        /// <summary>
        /// Application infomation
        /// </summary>
        private readonly IApplicationInfo applicationInfo;

        /// <summary>
        /// CompilerHelper constructor
        /// </summary>
        /// <param name="customizationParamsRepository">customization param data access</param>
        /// <param name="customizationClassesCreator">CustomizationClassesCreator implementation</param>
        /// <param name="applicationInfo">Application infomation</param>
        public CompilerHelper(ICustomizationParamsRepository customizationParamsRepository,
            CustomizationClassesCreator customizationClassesCreator, IApplicationInfo applicationInfo)
        {
            this.customizationParamsRepository = customizationParamsRepository;
            this.customizationClassesCreator = customizationClassesCreator;
            this.applicationInfo = applicationInfo;
        }


        /// <summary>
        /// Compiles a customization
        /// </summary>
        /// <param name="dataXPath">Customization path (where the cutomization is defined)</param>
        /// <param name="ci">Compiler settings</param>
        /// <param name="parameters">Customization params</param>
        /// <returns>Compilation results (where we have the assembly resulted after compilation</returns>
        public CompilerResult Compile(string dataXPath, ICompilerInstructions ci, CustomizationParams parameters)
        {
            // Version is always forced to 1 here, whatever the caller set.
            ci.Version = 1;
            // A null parameters object gives DebugMode false through the null-conditional, but
            // line 73 still dereferences parameters, so null is not really supported.
            ci.DebugMode = parameters?.IsDebugMode == true;

            using (var compiler = new CodeDomCompiler())
            {
                try
                {
                    // This is the default, and the output path branch below overrides it to false
                    // because a file is written.
                    ci.GenerateInMemory = parameters.GenerateInMemory;
                    if (!string.IsNullOrEmpty(parameters?.OutputAssemblyPath))
                    {
                        // The path is stripped of the XPath root so it can be used as part of a
                        // file name.
                        var path = dataXPath.Replace(XPathExtensions.Root, "");
                        // Ticks make each build a new file name, so an assembly already loaded
                        // from an earlier build is never overwritten. Example: module "AB", path
                        // "Order" gives "AB_Custom_Order_638…dll".
                        var assemblyName = $"{applicationInfo.ModuleCode}_Custom_{path}_{DateTime.Now.Ticks}.dll";
                        // Splitting on invalid file name characters and concatenating the pieces
                        // drops those characters, for example any '/' left in the path.
                        assemblyName = string.Concat(assemblyName.Split(Path.GetInvalidFileNameChars()));
                        ci.OutputAssembly = Path.Combine(parameters?.OutputAssemblyPath, assemblyName);

                        if (parameters.GenerateDocumentationFile)
                        {
                            // The documentation file sits next to the assembly with the same base
                            // name and an .xml extension.
                            ci.OutputDocumentationFile = Path.ChangeExtension(ci.OutputAssembly, "xml");
                        }

                        // A file output path always wins over GenerateInMemory, because the
                        // assembly must be written where it can be found.
                        ci.GenerateInMemory = false;
                    }

                    var resultAssembly = compiler.Compile(ci);
                    return new CompilerResult() { AssemblyPath = resultAssembly.Location, Code = ci.Code, Assembly = resultAssembly };
                }
                catch (CodeDomCompilerException ex)
                {
                    // Referenced files that do not exist are added to the errors, so the user sees
                    // the missing reference and not only its follow-on compiler errors.
                    foreach (var s in ci.AssemblyLocations)
                    {
                        if (!File.Exists(s))
                        {
                            // The message text is user-facing Polish; it reports that the
                            // referenced file does not exist.
                            ex.Result.Errors.Add(new CompilerError("", 0, 0, "REF ERROR", "Plik '" + s + "' nie istnieje."));
                        }
                    }

                    return new CompilerResult() { Code = ci.Code, CompilerResults = ex.Result };
                }
                catch (Exception ex)
                {
                    // Any other failure returns a result whose CompilerResults holds the exception
                    // message as an error, so HasErrors is true and Assembly is null.
                    var failure = new CompilerResults(new TempFileCollection());
                    failure.Errors.Add(new CompilerError("", 0, 0, ex.GetType().Name, ex.Message));
                    return new CompilerResult() { AssemblyPath = ci.OutputAssembly, Code = ci.Code, CompilerResults = failure };
                }
            }
        }

        /// <summary>
        /// Compiles a customization
        /// </summary>
        /// <param name="dataXPath">Customization path (where the cutomization is defined)</param>
        /// <param name="ci">Compiler settings</param>
        /// <param name="isDebugModeAvailable">true if debug mode is available, otherwise false</param>
        /// <returns>Compilation results (where we have the assembly resulted after compilation</returns>
        public CompilerResult Compile(string dataXPath, ICompilerInstructions ci, bool isDebugModeAvailable)
        {
            // Parameters are read from the repository on every call, so changes made to the stored
            // params apply on the next compile.
            var parameters = this.GetCustomizationParams(isDebugModeAvailable);
            return Compile(dataXPath, ci, parameters);
        }

        /// <summary>
        /// Compiles a customization
        /// </summary>
        /// <param name="dataXPath">Customization path (where the cutomization is defined)</param>
        /// <param name="definitions">Set of customization (for a cutomization path)</param>
        /// <param name="parameters">Customization params</param>
        /// <returns>Compilation results (where we have the assembly resulted after compilation</returns>
        public CompilerResult Compile(string dataXPath, List<CustomizationDefinition> definitions, CustomizationParams parameters)
        {
            var ci = new CompilerInstructions();
            // Distinct removes duplicate paths that come from several definitions or from
            // additional assemblies.
            ci.AssemblyLocations = CustomizationClassesCreator.GetAssemblies(definitions).Distinct().ToList();
            ci.ClassName = CustomizationClassesCreator.CustomizationClassName;
            // The namespace and class name must match what Generate emits, because the compiler
            // uses them to locate the entry class.
            ci.Namespace = CustomizationClassesCreator.GetNamespace(dataXPath);
            ci.Code = customizationClassesCreator.Generate(dataXPath, definitions);

            return Compile(dataXPath, ci, parameters);
        }

        /// <summary>
        /// Compiles a customization
        /// </summary>
        /// <param name="dataXPath">Customization path (where the cutomization is defined)</param>
        /// <param name="definitions">Set of customization (for a cutomization path)</param>
        /// <param name="isDebugModeAvailable">true if debug mode is available, otherwise false</param>
        /// <returns>Compilation results (where we have the assembly resulted after compilation</returns>
        public CompilerResult Compile(string dataXPath, List<CustomizationDefinition> definitions, bool isDebugModeAvailable)
        {
            var parameters = this.GetCustomizationParams(isDebugModeAvailable);
            return Compile(dataXPath, definitions, parameters);
        }

        /// <summary>
        /// Gets customization params available
        /// </summary>
        /// <param name="isDebugModeAvailable">true if debug mode is available, otherwise false</param>
        /// <returns>Customization params </returns>
        private CustomizationParams GetCustomizationParams(bool isDebugModeAvailable)
        {
            // A copy is made so the overrides below do not change the object returned by the
            // repository.
            var parameters = new CustomizationParams(this.customizationParamsRepository.GetCustomizationParams());
            if (!isDebugModeAvailable)
            {
                // Without debug mode, output goes back to memory and no debug build is made; the
                // empty path turns off the file branch in Compile.
                parameters.IsDebugMode = false;
                parameters.OutputAssemblyPath = string.Empty;
            }

            return parameters;
        }
    }

    /// <summary>
    /// Class representing the compilation results
    /// </summary>
    public class CompilerResult
    {
        /// <summary>
        /// Path to generated assembly (null if generateInMemory is true)
        /// </summary>
        public string AssemblyPath { get; internal set; }

        /// <summary>
        /// Code used for compilation
        /// </summary>
        public string Code { get; internal set; }

        /// <summary>
        /// Generated assembly
        /// </summary>
        public Assembly Assembly { get; internal set; }

        /// <summary>
        /// Compilations errors
        /// </summary>
        public CompilerResults CompilerResults { get; internal set; } = null;

        /// <summary>
        /// true if exists errors, otherwise false
        /// </summary>
        public bool HasErrors => CompilerResults?.Errors.Count > 0;

        /// <summary>
        /// All errors message
        /// </summary>
        public string Error
        {
            get
            {
                var result = new StringBuilder();
                // HasErrors also guards against a null CompilerResults.
                if (HasErrors)
                {
                    foreach (var error in CompilerResults.Errors)
                    {
                        result.AppendLine(((CompilerError)error).ErrorText);
                    }
                }

                // TrimEnd removes the trailing newline after the last error; with no errors the
                // result is an empty string.
                return result.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// CompilerResult constructor
        /// </summary>
        public CompilerResult()
        {
        }
    }
}
