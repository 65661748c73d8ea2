/*
 * Event data carrying FunctionalityUse records, built from an array or from a single record
 * wrapped in a one-element array. ArrayOfModuleUse filters the records by module code, and
 * ToString describes the record when there is exactly one.
 */
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;
using System.Linq;

namespace PrilaDex.OnlineLicencing.Interfaces.Events
{
    public class FunctionalitiesUseEventArgs : EventArgs
    {
        /// <summary>
        /// Both constructors replace this empty default.
        /// </summary>
        private FunctionalityUse[] arrayOfUse = new FunctionalityUse[] { };

        public FunctionalitiesUseEventArgs(FunctionalityUse[] arrayOfUse)
        {
            // The caller's array is kept itself, not copied, so later changes to it show through
            // ArrayOfUse.
            this.arrayOfUse = arrayOfUse;
        }

        public FunctionalitiesUseEventArgs(FunctionalityUse fUse)
        {
            this.arrayOfUse = new [] {fUse};
        }

        /// <summary>
        /// Tablica z informacjami o wykorzystaniu funkcjonalnoœci
        /// </summary>
        public FunctionalityUse[] ArrayOfUse
        {
            get
            {
                return this.arrayOfUse;
            }
        }

        /// <summary>
        /// Zwraca tablicê z informacjami o wykorzystaniu funkcjonalnoœci ÿród³owej tablicy ArrayOfUse dla podanego kodu modu³u 
        /// </summary>
        /// <param name="moduleCode"></param>
        /// <returns></returns>
        public FunctionalityUse[] ArrayOfModuleUse(string moduleCode)
        {
            // Module codes must match exactly and case matters. If no record matches, the result
            // is an empty array.
            return this.arrayOfUse.Where(f => f.ModuleCode == moduleCode).ToArray();
        }

        public override string ToString()
        {
            // With zero or several records, the default type-name text is returned.
            if (this.arrayOfUse != null && this.arrayOfUse.Length == 1)
            {
                return string.Format("State={0}, FunctionalityCode={1}, ModuleCode={2}", this.arrayOfUse[0].State, this.arrayOfUse[0].FunctionalityCode, this.arrayOfUse[0].ModuleCode);
            }

            return base.ToString();
        }
    }
}
