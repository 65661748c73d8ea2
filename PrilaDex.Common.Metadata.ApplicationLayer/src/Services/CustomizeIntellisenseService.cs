/*
 * Builds two code-completion sources for customization scripts in the background and hands them
 * out on request. The "system" source is built without a compiled customization assembly, and the
 * "business" source is built with one. Each PrepeareIntellisenseSource call starts a task that
 * compiles, where needed, an assembly with an XML documentation file into the temp folder. It
 * wraps the references and a ScriptInfo (usings, namespace, class name, read-only body) in a
 * CSharpCompletion and replaces both fields together under lockObj, then raises
 * IntellisenseSourceChanged. The first preparation call on an instance also starts a separate task
 * that clears old "<ModuleCode>_Custom_*.dll" files from the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Compiler;
using PrilaDex.Common.Platform.Scripting.Base.Interfaces.Script;
using PrilaDex.Common.Platform.Scripting.CodeIntellisense;
using PrilaDex.Common.Platform.Scripting.Compiler.Instructions;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
    public class CustomizeIntellisenseService : ICustomizeIntellisenseService
    {
        /// <summary>
        /// Guards both source fields and the change flag; the build tasks and GetIntellisenseSource
        /// all take it, so overlapping builds run one after another.
        /// </summary>
        private object lockObj = new object();
        /// <summary>
        /// Set to false by the first preparation call, so the temp-file cleanup is started at most
        /// once per service instance.
        /// </summary>
        private bool removeTemporaryFiles = true;
        private readonly CompilerHelper compilerHelper;
        private readonly IApplicationInfo applicationInfo;

        /// <summary>
        /// Both fields hold CSharpCompletion instances typed as object and stay null until the
        /// first background build finishes.
        /// </summary>
        private object systemIntellisenseSource;
        private object businessIntellisenseSource;

        public CustomizeIntellisenseService(CompilerHelper compilerHelper, IApplicationInfo applicationInfo)
        {
            this.compilerHelper = compilerHelper;
            this.applicationInfo = applicationInfo;
            systemIntellisenseSource = null;
            businessIntellisenseSource = null;
            IntellisenseSourceChanged = false;
        }

        public bool IntellisenseSourceChanged { get; internal set; }

        /// <summary>
        /// Returns before any work is done; until the task finishes, GetIntellisenseSource keeps
        /// returning the previous pair, or null on the first run.
        /// </summary>
        public void PrepeareIntellisenseSource(string dataXPath)
        {
            if (this.removeTemporaryFiles)
            {
                this.removeTemporaryFiles = false;

                Task.Factory.StartNew(() =>
                {
                    this.RemoveTemporaryFiles();
                });
            }

            var task = Task.Factory.StartNew(() =>
            {
                // Holding the lock for the whole build means concurrent calls do not interleave,
                // and whichever task takes the lock last leaves its pair in the fields.
                lock (lockObj)
                {
                    systemIntellisenseSource = CreateIntellisenseSource(dataXPath, false);
                    businessIntellisenseSource = CreateIntellisenseSource(dataXPath, true);
                    IntellisenseSourceChanged = true;
                }
            });
        }

        /// <summary>
        /// u, n and cn become the usings, namespace and class name of both sources; b1/c1 build the
        /// system source and b2/c2 the business source, and both builds share the refs list.
        /// </summary>
        public void PrepeareIntellisenseSource(string dataXPath, string u, string n, string cn, string b1, string c1,
            string b2, string c2, List<Assembly> refs)
        {
            if (this.removeTemporaryFiles)
            {
                this.removeTemporaryFiles = false;

                Task.Factory.StartNew(() =>
                {
                    this.RemoveTemporaryFiles();
                });
            }

            var task = Task.Factory.StartNew(() =>
            {
                lock (lockObj)
                {
                    systemIntellisenseSource = CreateIntellisenseSource(dataXPath, u, n, cn, b1, c1, refs);
                    businessIntellisenseSource = CreateIntellisenseSource(dataXPath, u, n, cn, b2, c2, refs);
                    IntellisenseSourceChanged = true;
                }
            });
        }

        /// <summary>
        /// Example: with module code "ABC" the pattern is "ABC_Custom_*.dll". Each match is deleted
        /// along with the .xml file of the same name. A failure on one file is swallowed so the
        /// loop continues, and if the DLL delete throws, its XML file is left.
        /// </summary>
        private void RemoveTemporaryFiles()
        {
            string path = System.IO.Path.GetTempPath();

            string searchPattern = string.Concat(applicationInfo.ModuleCode, "_Custom_*.dll");

            foreach (var dllFilePath in System.IO.Directory.EnumerateFiles(path, searchPattern))
            {
                try
                {
                    File.Delete(dllFilePath);
                    File.Delete(Path.ChangeExtension(dllFilePath, "xml"));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Starts from the assemblies of the main customization types; only the business variant
        /// compiles the customizations for dataXPath and adds a generated function header as
        /// read-only text.
        /// </summary>
        private object CreateIntellisenseSource(string dataXPath, bool businessInformation)
        {
            List<Assembly> refs = CustomizationClassesCreator.GetMainTypes().Select(x => x.Assembly).ToList();

            // Stays empty for the system variant, so its completion has no read-only body.
            string body = "";

            if (businessInformation)
            {
                CustomizationDefinition dfn = new CustomizationDefinition()
                {
                    DataXPath = dataXPath
                };

                // A placeholder function is needed only so GetFunctionHeaderAndFooter can produce
                // header text for the read-only body.
                CustomizationFunction func = new CustomizationFunction()
                {
                    Name = "test"
                };

                string footer;

                CustomizationClassesCreator.GetFunctionHeaderAndFooter(dfn, func, out body, out footer, true);

                var deps = new List<CustomizationDefinition>();

                // Compiles to the temp folder with a documentation file rather than in memory,
                // with an empty dependency list.
                var result = this.compilerHelper.Compile(dataXPath, deps, new CustomizationParams
                {
                    GenerateInMemory = false,
                    GenerateDocumentationFile = true,
                    OutputAssemblyPath = Path.GetTempPath()
                });


                // If compilation yields no assembly, the completion is still built, with only the
                // main-type references.
                if (result?.Assembly != null)
                {
                    refs.Add(result.Assembly);
                }
            }

            // Documentation is looked up in Dokumentacja\Intellisense under the entry assembly's
            // directory.
            string docXmlPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), intellisensePath);

            var completion = new CSharpCompletion(

                new ScriptInfo()
                {
                    Usings = CustomizationClassesCreator.GetDefaultUsings(),
                    Namespace = CustomizationClassesCreator.GetNamespace(dataXPath),
                    ClassName = CustomizationClassesCreator.CustomizationClassName,
                    ReadonlyBody = body
                },
                refs, docXmlPath);

            return completion;
        }

        private object CreateIntellisenseSource(string dataXPath, string u, string n, string cn, string b, string code,
            List<Assembly> refs)
        {
            // Copies refs because the overload passes the same list to both calls; adding to it
            // directly would leak the system build's assembly into the business source.
            List<Assembly> q = new List<Assembly>(refs);

            // Compilation needs file locations, and Distinct drops repeats when several referenced
            // types share one assembly file.
            var instructions = new CompilerInstructions()
            {
                AssemblyLocations = refs.Select(x =>
                    x.Location).Distinct().ToList(),
                Code = code,
            };

            var result = this.compilerHelper.Compile(dataXPath, instructions, new CustomizationParams
            {
                GenerateInMemory = false,
                GenerateDocumentationFile = true,
                OutputAssemblyPath = Path.GetTempPath()
            });


            if (result?.Assembly != null)
            {
                q.Add(result.Assembly);
            }

            string docXmlPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), intellisensePath);

            var completion = new CSharpCompletion(

                new ScriptInfo()
                {
                    Usings = u,
                    Namespace = n,
                    ClassName = cn,
                    ReadonlyBody = b
                },
                q, docXmlPath);

            return completion;
        }


        /// <summary>
        /// Gets the intellisense source.
        /// </summary>
        /// <param name="businessInformation">if set to <c>true</c> [business information].</param>
        public object GetIntellisenseSource(bool businessInformation)
        {
            lock (lockObj)
            {
                return businessInformation ? this.businessIntellisenseSource : this.systemIntellisenseSource;
            }
        }

        /// <summary>
        /// Property bag for CSharpCompletion; only Usings, Namespace, ClassName and ReadonlyBody
        /// are set here, so the other getters return null and Version stays 0.
        /// </summary>
        private class ScriptInfo : ICSharpScriptBuilder
        {
            public int Version { get; set; }
            public string Usings { get; set; }
            public string EditableBody { get; set; }
            public string ClassName { get; set; }
            public string DefaultEditableBody { get; set; }
            public string DefaultUsings { get; set; }
            public string Interfaces { get; set; }
            public string Namespace { get; set; }
            public string ReadonlyBody { get; set; }

            public string GetClassName()
            {
                return ClassName;
            }

            public string GetDefaultEditableBody()
            {
                return DefaultEditableBody;
            }

            public string GetDefaultUsings()
            {
                return DefaultUsings;
            }

            public string GetInterfaces()
            {
                return Interfaces;
            }

            public string GetNamespace()
            {
                return Namespace;
            }

            public string GetReadonlyBody()
            {
                return ReadonlyBody;
            }
        }

        private const string intellisensePath = @"Dokumentacja\Intellisense";
    }
}
