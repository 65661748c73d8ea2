/*
 * Resolves assembly and type names during deserialization, falling back to rewritten names when
 * the recorded ones do not load. BindToType tries the names as given unless forced remapping is
 * on, then uses per-instance caches, and otherwise rewrites each assembly's Version to the one
 * listed for its lowercase public key token in targetVersionsRemapTable. RemapAndTryLoadType
 * applies the same rewriting to every assembly-qualified name embedded in a type name, such as
 * generic arguments. Successful rewrites are cached in remapTableAsms and remapTableTypes. With
 * soft serialization set, failures return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Runtime.Serialization;
using System.Reflection;
using System.Text;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
    internal sealed class SmartBinder : SerializationBinder
    {
        public const string ANY_PUBLIC_KEY = "*";
        /// <summary>
        /// When true, BindToType skips the names as received and goes straight to the caches or
        /// rewriting.
        /// </summary>
        private bool forceRemapAllTypes;
        /// <summary>
        /// When true, an unresolvable assembly or type makes BindToType return null rather than
        /// throw.
        /// </summary>
        private bool softSerialization;
        /// <summary>
        /// Keys are lowercase hex public key tokens; values are the Version substituted for
        /// assemblies carrying that token.
        /// </summary>
        private Dictionary<string, Version> targetVersionsRemapTable = new Dictionary<string, Version>();
        /// <summary>
        /// Caches keyed by the name as received, holding the rewritten name that loaded.
        /// </summary>
        private Dictionary<string, string> remapTableAsms = new Dictionary<string, string>();
        private Dictionary<string, string> remapTableTypes = new Dictionary<string, string>();

        public SmartBinder(Dictionary<string, Version> targetVersionsRemapTable, bool forceRemapAllTypes, bool softSerialization)
        {
            this.forceRemapAllTypes = forceRemapAllTypes;
            this.softSerialization = softSerialization;
            // The caller's dictionary is stored by reference, and a null one is replaced so
            // lookups need no null check.
            this.targetVersionsRemapTable = targetVersionsRemapTable;
            if (this.targetVersionsRemapTable == null)
                this.targetVersionsRemapTable = new Dictionary<string, Version>();
        }

        public SmartBinder(bool forceRemapAllTypes, bool softSerialization)
        {
            this.forceRemapAllTypes = forceRemapAllTypes;
            this.softSerialization = softSerialization;
            //Add stuff to remap

            //Common.Defs
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // Maps this assembly's own token to its running version, so data naming another
            // version of it binds to the loaded build.
            targetVersionsRemapTable.Add(ConvertToPublicKeyTokenString(executingAssembly.GetName().GetPublicKeyToken()), executingAssembly.GetName().Version);
            //crystal reports
            targetVersionsRemapTable.Add("9b171c9fd64da1d1", new Version("12.2.5.0"));
        }

        private string ConvertToPublicKeyTokenString(byte[] pubKeyToken)
        {
            StringBuilder tokenBuilder = new StringBuilder();
            foreach (byte pubKeyTokenByte in pubKeyToken)
            {
                // Each byte becomes two lowercase hex digits, e.g. bytes 0x0A, 0xFF give "0aff",
                // matching the lowercased tokens parsed from names.
                tokenBuilder.AppendFormat("{0:x2}", pubKeyTokenByte);
            }
            return tokenBuilder.ToString();
        }

        private Assembly TryLoadAssembly(string assemblyName)
        {
            try
            {
                // Load failures are swallowed so callers can fall through to the next strategy.
                return Assembly.Load(assemblyName);
            }
            catch
            {
                return null;
            }
        }

        private Assembly RemapAndTryLoadAssembly(string assemblyName)
        {
            string originalAssemblyName = assemblyName;

            string[] loComponents = assemblyName.Split(',');
            const string ANY_PUBLIC_KEY_TOKEN = "*";
            string publicKeyToken = ANY_PUBLIC_KEY_TOKEN;
            int versionidx = -1;
            bool addToRemap = false;
            for (int i = 0; i < loComponents.Length; i++)
            {
                string lcComponent = loComponents[i].Trim();
                loComponents[i] = lcComponent;

                string[] details = lcComponent.Split('=');
                switch (details[0].ToLower())
                {
                    case "publickeytoken":
                        addToRemap = true;//only remap types with PublicKeyToken specified
                        // Lowercased so it matches the table keys built by
                        // ConvertToPublicKeyTokenString.
                        publicKeyToken = details[1].ToLower();
                        break;
                    case "version":
                        versionidx = i;
                        break;
                    default:
                        //don't care
                        break;
                }

                // Scanning stops once both the Version position and a token are known.
                if (versionidx >= 0 && publicKeyToken != ANY_PUBLIC_KEY_TOKEN)
                {
                    break;
                }
            }

            // Without a Version component or a listed token, the name is only trimmed and rejoined
            // before loading.
            if (versionidx >= 0 && targetVersionsRemapTable.ContainsKey(publicKeyToken))
            {
                loComponents[versionidx] = "Version=" + targetVersionsRemapTable[publicKeyToken];

                //for new Crystal reports
                if (publicKeyToken == "9b171c9fd64da1d1")
                {
                    // For this token the simple name and the token are also rewritten; this relies
                    // on the token being the fourth component.
                    loComponents[0] = loComponents[0].Replace("v8.1", "v12.2");
                    loComponents[3] = loComponents[3].Replace("9b171c9fd64da1d1", "b8e0f6ea23d6dc32");
                }
            }
            assemblyName = string.Join(", ", loComponents);

            Assembly loadedAssembly = TryLoadAssembly(assemblyName);
            // Only names that carried a PublicKeyToken are cached.
            if (loadedAssembly != null && !(remapTableAsms.ContainsKey(originalAssemblyName)) && addToRemap)
                remapTableAsms.Add(originalAssemblyName, assemblyName);
            return loadedAssembly;
        }

        private Type TryLoadType(Assembly asm, string typeName)
        {
            try
            {
                // Falls back to Type.GetType, which can resolve assembly-qualified names whose
                // assemblies are not the one passed in.
                Type t = asm.GetType(typeName, false);
                if (t == null)
                    t = Type.GetType(typeName, false);
                return t;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Rewrites every assembly named inside the type name, then loads the result and caches it
        /// under the original name.
        /// </summary>
        private Type RemapAndTryLoadType(Assembly asm, string typeName)
        {
            string originalTypeName = typeName;

            Dictionary<string, string> asmRemaps = new Dictionary<string, string>();

            Type loadedType;

            if (!remapTableTypes.ContainsKey(originalTypeName))
            {
                string lcTypeName = typeName;

                string aqName = "PublicKeyToken";
                // Each PublicKeyToken occurrence marks an assembly-qualified name; the text
                // between the nearest '[' before it and the next ']' after it is taken, such as
                // "System.Int32, mscorlib, Version=..., PublicKeyToken=...".
                int idx = lcTypeName.IndexOf(aqName);
                while (idx > 0)
                {
                    int idxStart = lcTypeName.LastIndexOf("[", idx + 1);
                    int idxEnd = lcTypeName.IndexOf("]", idx - 1);

                    string asmQualName = lcTypeName.Substring(idxStart + 1, idxEnd - idxStart - 1);

                    //check for nested type assembly qualified names (start with '[' and end with ']'
                    if (!asmQualName.Contains("]") || asmQualName.StartsWith("],"))
                    {
                        string[] components = asmQualName.Split(',');
                        // Drops the type name before the first comma, leaving the assembly's full
                        // name.
                        string targetAsmFullName = string.Join(",", components, 1, components.Length - 1).Trim();

                        Assembly asmRemap = RemapAndTryLoadAssembly(targetAsmFullName);
                        if (asmRemap == null)
                            return null;

                        string remappedAsmFullName = asmRemap.FullName;
                        if (targetAsmFullName != remappedAsmFullName && !asmRemaps.ContainsKey(targetAsmFullName) && !(asmRemaps.ContainsKey(targetAsmFullName)))
                            asmRemaps.Add(targetAsmFullName, remappedAsmFullName);
                    }
                    idx = lcTypeName.IndexOf(aqName, idx + aqName.Length);
                }

                // Swaps each original assembly name in the text for the loaded assembly's
                // FullName.
                foreach (string targetAsmName in asmRemaps.Keys)
                    typeName = typeName.Replace(targetAsmName, asmRemaps[targetAsmName]);
            }
            else
            {
                typeName = remapTableTypes[originalTypeName];
            }

            loadedType = TryLoadType(asm, typeName);
            if (loadedType != null && !(remapTableTypes.ContainsKey(originalTypeName)))
            {
                remapTableTypes.Add(originalTypeName, typeName);
            }

            return loadedType;
        }

        public override Type BindToType(
          string assemblyName, string typeName)
        {
            Assembly asm = null;
            Type t = null;
            if (!forceRemapAllTypes)
            {
                // The recorded assembly name is tried first unless forced remapping is on.
                asm = TryLoadAssembly(assemblyName);
            }

            if (asm == null)
            {
                // A cached rewritten name is loaded directly without reparsing.
                if (remapTableAsms.ContainsKey(assemblyName))
                    asm = TryLoadAssembly(remapTableAsms[assemblyName]);
                else
                    asm = RemapAndTryLoadAssembly(assemblyName);
                if (asm == null)
                {
                    if (!softSerialization)
                        throw new EVRIVIKInternalCommonDefsException(PublicResources.CantLoadAssemblyForTypeError, assemblyName, typeName);
                    return null;
                }
            }


            if (!forceRemapAllTypes)
            {
                // The recorded type name is likewise tried first unless forced remapping is on.
                t = TryLoadType(asm, typeName);
            }

            if (t == null)
            {
                // A cached rewritten type name is loaded directly without reparsing.
                if (remapTableTypes.ContainsKey(typeName))
                    t = TryLoadType(asm, remapTableTypes[typeName]);
                else
                    t = RemapAndTryLoadType(asm, typeName);
                if (t == null)
                {
                    // Unless soft serialization is set, an unresolved type throws with both names.
                    if (!softSerialization)
                        throw new EVRIVIKInternalCommonDefsException(PublicResources.BindingTypeToAssemblyError, typeName, assemblyName);

                    return null;
                }
            }

            return t;
        }
    }
}
