/*
 * Answers which functionalities a module's licence grants, working entirely through the injected
 * licencing manager. The single-module lookups start from the module's licence:
 * GetModuleFunctionality builds on GetModuleFunctionalities, and IsModuleFunctionalityAvailable
 * builds on GetModuleFunctionality. The array and dictionary methods instead scan every available
 * licence and keep only functionalities whose IsAvailable returns true.
 */
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class FunctionalitiesService : IFunctionalitiesService
    {
        private readonly ILicencingManager licencingManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionalitiesService"/> class.
        /// </summary>
        public FunctionalitiesService(ILicencingManager licencingManager)
        {
            this.licencingManager = licencingManager;
        }

        #region IFunctionalitiesService Members

        public ICollection<Functionality> GetModuleFunctionalities(string moduleCode)
        {
            Licence moduleLicence = licencingManager.GetModuleLicence(moduleCode);
            if (moduleLicence != null)
            {
                return moduleLicence.Functionalities;
            }
            // Returns null rather than an empty collection when the module has no licence, so
            // callers must null-check, as GetModuleFunctionality does.
            return null;
        }

        public Functionality GetModuleFunctionality(string moduleCode, string functionalityCode)
        {
            var moduleFunctionalities = GetModuleFunctionalities(moduleCode);

            Functionality functionality = null;
            // SingleOrDefault throws if two functionalities share the code, and string.Equals
            // compares ordinally, so "ABC" and "abc" do not match.
            if (moduleFunctionalities != null)
                functionality = moduleFunctionalities.SingleOrDefault(f => string.Equals(f.Code, functionalityCode));

            return functionality;
        }

        public bool IsModuleFunctionalityAvailable(string moduleCode, string functionalityCode)
        {
            Functionality functionality = GetModuleFunctionality(moduleCode, functionalityCode);

            // The null check short-circuits, so a missing functionality yields false instead of a
            // null dereference.
            return (functionality != null) && functionality.IsAvailable();
        }

        public Functionality[] GetAvailableFunctionalities(string moduleCode)
        {
            // Every available licence for the module contributes, so functionalities from several
            // licences are concatenated; no match gives an empty array, not null.
            return
            (
                from licence in licencingManager.GetAvailableLicences()
                where licence.Module == moduleCode
                from func in licence.Functionalities
                where func.IsAvailable()
                select func
            ).ToArray();
        }

        public Dictionary<string, List<Functionality>> GetAvailableFunctionalitiesDict()
        {
            // The query is deferred, so the licences and the IsAvailable filters are evaluated
            // only while the loop below enumerates them.
            var b = (
                from lics in licencingManager.GetAvailableLicences()
                select new
                {
                    ModuleCode = lics.Module,
                    Funcs =
                    (from f in lics.Functionalities
                     where f.IsAvailable()
                     select f)
                }
            );
            
            var ret = new Dictionary<string, List<Functionality>>();
            foreach (var r in b)
            {
                // Merges licences sharing a module: two licences for "A" with 2 and 3 available
                // functionalities give one list of 5. A module with none available still gets an
                // empty list.
                if (ret.ContainsKey(r.ModuleCode))
                {
                    ret[r.ModuleCode].AddRange(r.Funcs);
                }
                else
                {
                    ret.Add(r.ModuleCode, new List<Functionality>(r.Funcs));
                }
            }

            return ret;
        }

        #endregion
    }
}
