/*
 * Keeps an in-memory list of FunctionalityPermission entries and guards it by locking on the list
 * itself. Registering checks the whole batch against stored entries using FunctionalityPermission
 * equality and throws if any one is already present. Each register or remove call that gets past
 * its null check raises RelationsChanged after leaving the lock, with a null sender. Lookups
 * filter by module code and, optionally, by functionality codes, and return array copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Entities;

namespace PrilaDex.OnlineLicencing.ApplicationLayer
{
    public class FunctionalityPermissionsRegistry : IFunctionalityPermissionsRegistry
    {
        /// <summary>
        /// Shared store of registered entries; every member locks on this list, so the lock object
        /// and the data are the same instance.
        /// </summary>
        private List<FunctionalityPermission> registrations = new List<FunctionalityPermission>();

        public FunctionalityPermissionsRegistry()
        {
        }

        public event EventHandler RelationsChanged;

        public void RegisterRelation(FunctionalityPermission relation)
        {
            // A null entry is ignored without raising RelationsChanged; otherwise it goes through
            // the batch path, so the duplicate check and the event apply to it too.
            if (relation == null) return;
            this.RegisterRelations(new[] { relation });
        }

        public void RegisterRelations(IEnumerable<FunctionalityPermission> relations)
        {
            if (relations is null) return;

            lock (registrations)
            {
                // A single stored match rejects the whole batch before anything is added, so
                // registration is all-or-nothing.
                var registered = this._GetRegisteredRelations(relations);
                if (registered.Length > 0)
                {
                    throw new Exception(string.Format("Powiązanie [{0}] zostało już zarejestrowane", registered[0]));
                }

                // Null items are dropped here; the join above never matches them because LINQ
                // joins skip null keys.
                this.registrations.AddRange(relations.Where(r => r != null));
            }

            // Raised after the lock is released, so handlers run without holding the registry
            // lock.
            if (this.RelationsChanged is not null) this.RelationsChanged(null, new EventArgs());
        }

        private FunctionalityPermission[] _GetRegisteredRelations(IEnumerable<FunctionalityPermission> relations)
        {
            if (relations is null) return new FunctionalityPermission[] { };
            
            // Re-entering this lock from RegisterRelations or RemoveModuleRelations works because
            // the monitor lock is reentrant on the same thread.
            lock (registrations)
            {
                // Yields the stored instances rather than the passed ones, once per matching pair,
                // so a batch that repeats an entry gets it back more than once.
                return (from rel in relations
                        join reg in registrations on rel equals reg
                        select reg
                    ).ToArray();
            }
        }

        public FunctionalityPermission[] GetAllRelations()
        {
            lock (registrations)
            {
                return registrations.ToArray();
            }
        }

        public FunctionalityPermission[] GetModuleRelations(string moduleCode, params string[] functionalityCodes)
        {
            // A null module code becomes empty, so it matches only entries whose ModuleCode is an
            // empty string, never entries whose code is null.
            if (moduleCode is null) moduleCode = string.Empty;

            lock (registrations)
            {
                if (functionalityCodes is null || functionalityCodes.Length == 0)
                {
                    return registrations.Where(r => string.Equals(r.ModuleCode, moduleCode)).ToArray();
                }

                // The join returns a relation once per matching code, so passing the same
                // functionality code twice duplicates that relation in the result.
                return (from rel in this.registrations
                        join fun in functionalityCodes on rel.FunctionalityCode equals fun
                        where rel.ModuleCode == moduleCode
                        select rel
                    ).ToArray();
            }
        }

        public void RemoveAllRelations()
        {
            lock (registrations)
            {
                this.registrations.Clear();
            }
            if (this.RelationsChanged is not null) this.RelationsChanged(null, new EventArgs());
        }

        public void RemoveModuleRelations(string moduleCode, params string[] functionalityCodes)
        {
            lock (registrations)
            {
                // Unlike GetModuleRelations, moduleCode is not normalised here, so null removes
                // entries whose ModuleCode is null.
                if (functionalityCodes is null || functionalityCodes.Length == 0)
                {
                    registrations.RemoveAll(rel => string.Equals(rel.ModuleCode, moduleCode));
                }
                else
                {
                    registrations.RemoveAll(rel => string.Equals(rel.ModuleCode, moduleCode)
                        && functionalityCodes.Contains(rel.FunctionalityCode));
                }
            }

            // Raised even when nothing matched and no entry was removed.
            if (this.RelationsChanged is not null) this.RelationsChanged(null, new EventArgs());
        }

        public void RemoveModuleRelations(IEnumerable<FunctionalityPermission> relations)
        {
            if (relations is null) return;

            lock (registrations)
            {
                foreach (var reg in this._GetRegisteredRelations(relations))
                {
                    registrations.Remove(reg);
                }
            }

            if (this.RelationsChanged is not null) this.RelationsChanged(null, new EventArgs());
        }
    }
}
