/*
 * Records how one functionality of a module is being used: its codes, name, state, use limit,
 * expiry and error text. A new instance starts as NotUsed, with int.MinValue in UseLimit as the
 * marker for "limit not yet declared". The copy constructor takes the source's values one by one.
 * IsMain recognises the main functionality by its code.
 */
using System;
using System.Diagnostics;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    [DebuggerDisplay("State = {State}, FunctionalityCode = {FunctionalityCode}, ModuleCode = {ModuleCode}")]
    public class FunctionalityUse
    {
        public FunctionalityUse(string moduleCode, string functionalityCode)
        {
            // Null codes become empty strings, so after this constructor ModuleCode and
            // FunctionalityCode are never null.
            this.ModuleCode = moduleCode ?? string.Empty;
            this.FunctionalityCode = functionalityCode ?? string.Empty;
            this.FunctionalityName = string.Empty;
            // int.MinValue is the "undeclared" marker that Use checks before accepting a limit.
            this.UseLimit = int.MinValue;
            this.State = FunctionalityUseState.NotUsed;
        }

        public FunctionalityUse(FunctionalityUse source)
        {
            this.UseLimit = source.UseLimit;
            this.ModuleCode = source.ModuleCode;
            this.FunctionalityCode = source.FunctionalityCode;
            this.State = source.State;
            this.ErrorInfo = source.ErrorInfo;
            this.FunctionalityName = source.FunctionalityName;
            // When the source has no expiry, ValidTo stays null in the copy.
            if (source.ValidTo != null)
                this.ValidTo = source.ValidTo.Value;
        }

        public void Use(int limit)
        {
            // Any UseLimit other than int.MinValue means a limit was already declared, so the call
            // throws.
            if (this.UseLimit > int.MinValue)
                throw new Exception("Limit użycia funkcjonalności został już zadeklarowany.");
        }

        /// <summary>
        /// Okreœla, ile razy funkcjonalnoœæ jest u¿ywana
        /// </summary>
        public int UseLimit { get; set; }

        /// <summary>
        /// Kod modu³u
        /// </summary>
        public string ModuleCode { get; private set; }

        /// <summary>
        /// Kod funkcjonalnoœci
        /// </summary>
        public string FunctionalityCode { get; private set; }

        /// <summary>
        /// Nazwa funkcjonalnoœci
        /// </summary>
        public string FunctionalityName { get; set; }

        /// <summary>
        /// Status u¿ycia funkcjonalnoœci
        /// </summary>
        public FunctionalityUseState State { get; set; }

        /// <summary>
        /// Informacje o b³êdzie u¿ycia funkcjonalnoœci
        /// </summary>
        public string ErrorInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Data wa¿noœci funkcjonalnoœci
        /// </summary>
        public DateTime? ValidTo { get; set; }

        /// <summary>
        /// Okreœla czy funkcjonalnoœæ g³ówna
        /// </summary>
        public bool IsMain
        {
            get
            {
                // The comparison ignores case, so "main" or "MAIN" also count as the main
                // functionality.
                return string.Compare(this.FunctionalityCode, MainFunctionalityCode, true) == 0;
            }
        }

        /// <summary>
        /// Nazwa funkcjonalnoœci g³ówej
        /// </summary>
        public static string MainFunctionalityCode
        {
            get { return "Main"; }
        }
    }
}
