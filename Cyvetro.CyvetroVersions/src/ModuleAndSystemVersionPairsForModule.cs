/*
 * Holds version metadata for one module: its identity, binaries version, the module/system version
 * pairs it supports and the codes of linked modules. The three constructors chain into the full
 * one, filling in false for canDisable and explicitRemove and an empty linked-code list where the
 * shorter overloads omit them. Pairs can only be created within this assembly because their
 * constructor is internal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Cyvetro.CyvetroVersions {
    [DebuggerDisplay("ModuleCode = {moduleCode}, ModuleName = {moduleName}")]
    public class ModuleAndSystemVersionPairsForModule {
        private Guid moduleGuid;
        private string moduleCode;
        private string moduleName;
        private bool canDisable;
        private bool explicitRemove;
        private Version binariesVersion;
        private ModuleAndSystemVersionPair[] versionPairs;

        public ModuleAndSystemVersionPairsForModule(Guid moduleGuid, string moduleCode, string moduleName,
            Version binariesVersion, ModuleAndSystemVersionPair[] versionPairs)
            : this(moduleGuid, moduleCode, moduleName, false, binariesVersion, versionPairs, new string[0]) {
        }
      
        public ModuleAndSystemVersionPairsForModule(Guid moduleGuid, string moduleCode, string moduleName, bool canDisable, Version binariesVersion, ModuleAndSystemVersionPair[] versionPairs, params string[] linkedModulesCodes)
            : this(moduleGuid, moduleCode, moduleName, canDisable, false, binariesVersion, versionPairs, linkedModulesCodes) {
        }

        public ModuleAndSystemVersionPairsForModule(Guid moduleGuid, string moduleCode, string moduleName, bool canDisable, bool explicitRemove, Version binariesVersion, ModuleAndSystemVersionPair[] versionPairs, params string[] linkedModulesCodes) {
            this.moduleGuid = moduleGuid;
            this.moduleCode = moduleCode;
            this.moduleName = moduleName;
            this.binariesVersion = binariesVersion;
            // Stores the caller's array reference, so VersionPairs returns that same array.
            this.versionPairs = versionPairs;
            this.canDisable = canDisable;
            this.explicitRemove = explicitRemove;

            // A caller can pass null explicitly to a params parameter; the field then keeps its
            // empty initializer.
            if (linkedModulesCodes != null) {
                this.linkedModulesCodes = linkedModulesCodes.ToList();
            }
        }

        public Guid ModuleGuid { get { return this.moduleGuid; } }
        public string ModuleCode { get { return this.moduleCode; } }
        public string ModuleName { get { return this.moduleName; } }
        public Version BinariesVersion { get { return this.binariesVersion; } }
        public bool CanDisable { get { return this.canDisable; } }
        public bool ExplcitRemove { get { return this.explicitRemove; } }

        /// <summary>
        /// Initialized at declaration and replaced only by a non-null list, so it is never null.
        /// </summary>
        private List<string> linkedModulesCodes = new List<string>();
        /// <summary>
        /// Returns the live list, so callers can add or remove linked codes after construction.
        /// </summary>
        public List<string> LinkedModulesCodes { get { return this.linkedModulesCodes; } }
        public ModuleAndSystemVersionPair[] VersionPairs { get { return this.versionPairs; } }
    }

    public class ModuleAndSystemVersionPair {
        private Version moduleVersion;
        private Version systemVersion;

        /// <summary>
        /// Internal, so code outside this assembly cannot create pairs.
        /// </summary>
        internal ModuleAndSystemVersionPair(Version moduleVersion, Version systemVersion) {
            this.moduleVersion = moduleVersion;
            this.systemVersion = systemVersion;
        }

        public Version ModuleVersion { get { return this.moduleVersion; } }
        public Version SystemVersion { get { return this.systemVersion; } }
    }
}
