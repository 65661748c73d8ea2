using PrilaDex.OnlineLicencing.Interfaces.Enums;
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Events
{
    /// <summary>
    /// Argumenty zdarzenia rejestrowania
    /// </summary>
    public class ActionCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Wynik operacji
        /// </summary>
        public ActionResult Result { get; set; }

		/// <summary>
		/// Informacja, czy firma ma licencję wielofirmową
		/// </summary>
		public bool MultiCompany { get; set; }

		/// <summary>
		/// Informacja, czy licencja wielofirmowa się zmieniła
		/// </summary>
		public bool MultiCompanyChanged { get; set; }
    }
}
