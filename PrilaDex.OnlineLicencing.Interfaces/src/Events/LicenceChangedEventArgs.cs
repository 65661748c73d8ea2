/*
 * Event data saying whether the licence is valid, along with any validation errors passed as
 * params.
 */
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;
using System.Collections.Generic;

namespace PrilaDex.OnlineLicencing.Interfaces.Events
{
    public class LicenceChangedEventArgs : EventArgs
    {
        public LicenceChangedEventArgs(bool isValid, params ValidationError[] validationErrors)
        {
            this.IsValid = isValid;
            // The errors are copied into a new list, so later changes to the caller's array do not
            // reach this event.
            this.ValidationErrors = new List<ValidationError>(validationErrors);
        }

        /// <summary>
        /// Czy licencja jest wa¿na
        /// </summary>
        public bool IsValid { get; }

        public IEnumerable<ValidationError> ValidationErrors { get; }
    }
}
