using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A customization of one data: C# functions written by a user that run as operations of the
    /// data (new ones, or overriding existing ones), with code shared by them.
    /// </summary>
    public class CustomizationDefinition
    {
        public string Name { get; set; }

        /// <summary>
        /// Put before the names of the definition's generated classes and methods, so definitions
        /// of one data do not collide.
        /// </summary>
        public string Prefix { get; set; }

        public string DataXPath { get; set; }

        public bool Disabled { get; set; }

        /// <summary>
        /// The NIP of the company the customization was designed for, if any.
        /// </summary>
        public string DesignTargetId { get; set; }

        /// <summary>
        /// Compile against all assemblies of the application domain.
        /// </summary>
        public bool AppDomainReferences { get; set; }

        /// <summary>
        /// Fully qualified names of further assemblies to reference, one a line.
        /// </summary>
        public string AdditionalAssemblies { get; set; }

        public string SharedCode { get; set; }

        /// <summary>
        /// Using directives the definition's code needs, added to the generated file.
        /// </summary>
        public string UsingsCode { get; set; }

        public List<CustomizationFunction> Functions { get; set; } = new List<CustomizationFunction>();

        /// <summary>
        /// Compares two NIPs by their digits and letters only (separators and case ignored).
        /// </summary>
        public static bool AreNipsEqual(string first, string second)
        {
            return string.Equals(NormalizeNip(first), NormalizeNip(second), StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeNip(string nip)
        {
            return nip == null ? null : new string(nip.Where(char.IsLetterOrDigit).ToArray());
        }
    }

    /// <summary>
    /// One function of a customization: its code and the operation it runs as. A function of type
    /// "nowa" defines a new operation; any other overrides the operation of the same name.
    /// </summary>
    public class CustomizationFunction
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public bool Disabled { get; set; }

        public string Code { get; set; }

        public UIDataOperation Operation { get; set; }

        /// <summary>
        /// The name of the generated method: the definition's prefix and the function's name.
        /// </summary>
        public string GetFullName(CustomizationDefinition definition)
        {
            return (definition?.Prefix ?? string.Empty) + Name;
        }
    }

    /// <summary>
    /// How customizations are compiled and run on this installation.
    /// </summary>
    public class CustomizationParams
    {
        public CustomizationParams()
        {
        }

        public CustomizationParams(CustomizationParams source)
        {
            if (source == null)
                return;

            OutputAssemblyPath = source.OutputAssemblyPath;
            IsDesignModeAvailable = source.IsDesignModeAvailable;
            IsDebugMode = source.IsDebugMode;
            GenerateInMemory = source.GenerateInMemory;
            GenerateDocumentationFile = source.GenerateDocumentationFile;
            ReportCompileAndRuntimeErrors = source.ReportCompileAndRuntimeErrors;
        }

        public string OutputAssemblyPath { get; set; }

        public bool IsDesignModeAvailable { get; set; }

        public bool IsDebugMode { get; set; }

        public bool GenerateInMemory { get; set; } = true;

        public bool GenerateDocumentationFile { get; set; }

        public bool ReportCompileAndRuntimeErrors { get; set; }
    }

    /// <summary>
    /// What a customization function gets: the operation it runs for and the context of the
    /// program.
    /// </summary>
    public class CustomizationArgs
    {
        public CustomizationArgs(ExecuteOperationArgs operationArgs)
        {
            OperationArgs = operationArgs;
        }

        public ExecuteOperationArgs OperationArgs { get; }

        public LoginContext LoginContext { get; set; }

        public bool IsDebugMode { get; set; }

        /// <summary>
        /// True when the operation runs, false when only asked whether it can run.
        /// </summary>
        public bool IsExecute { get; set; }
    }

    /// <summary>
    /// The company, database, program and user a customization runs for.
    /// </summary>
    public class LoginContext
    {
        public string Company { get; set; }

        public string Nip { get; set; }

        public string Version { get; set; }

        public string UniqueName { get; set; }

        public string DatabaseLocation { get; set; }

        public string DatabaseName { get; set; }

        public string ModuleCode { get; set; }

        public string ProductLine { get; set; }

        public string CurrentUser { get; set; }
    }

    /// <summary>
    /// What a customization function returns.
    /// </summary>
    public class CustomizationResult
    {
        /// <summary>
        /// False refuses (or fails) the operation.
        /// </summary>
        public bool OperationResult { get; set; } = true;

        public DataFieldMessage OperationMessage { get; set; }

        public bool BreakOperationsSequence { get; set; }

        public Dictionary<string, object> ResultValues { get; set; } = new Dictionary<string, object>();
    }
}
