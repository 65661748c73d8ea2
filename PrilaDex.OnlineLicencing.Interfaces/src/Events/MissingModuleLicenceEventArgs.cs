using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;
using System.Collections.Generic;

namespace PrilaDex.OnlineLicencing.Interfaces.Events
{
    /// <summary>
    /// Argumenty zdarzenia zg³aszanego gdy dane licencyjne nie zawieraj¹ licencji dla pewnych modu³ów (modu³ów do licencjonowania).
    /// <para>Modu³ y do licencjonowania czyli modu³y, z których s¹ wczytywane dane licencyjne.</para> 
    /// </summary>
    public class MissingModuleLicenceEventArgs : EventArgs
    {
        public MissingModuleLicenceEventArgs(Dictionary<string, List<ValidationError>> missingModuleValidationErrors)
        {
            // The dictionary is kept by reference, not copied. Changes made by the raiser or by
            // any handler are visible to every handler.
            this.MissingModuleValidationErrors = missingModuleValidationErrors;
        }

		/// <summary>
		/// Moduły bez licencji. Kluczem jest kod modułu, a wartością lista błędów walidacji licencji dla modułu.
		/// </summary>
		public Dictionary<string, List<ValidationError>> MissingModuleValidationErrors { get; }
    }
}
