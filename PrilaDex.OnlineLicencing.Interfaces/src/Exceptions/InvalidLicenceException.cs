/*
 * Licencing exception that also carries a list of ValidationError items.
 */
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;
using System.Collections.Generic;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    /// <summary>
    /// Wyj¹tek zwi¹zany z nieprawid³owoœciami zawartymi w danych licencyjnych.
    /// </summary>
    public class InvalidLicenceException : LicencingException
    {
        /// <summary>
        /// Passes null explicitly for message, error code and inner exception, so ErrorCode is null
        /// here, not "UNKNOWN_ERROR".
        /// </summary>
        public InvalidLicenceException(params ValidationError[] validationErrors) : this(null, null, null, validationErrors)
        {

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public InvalidLicenceException(string message, string errorCode = null, Exception innerException = null, params ValidationError[] validationErrors) : base(message, errorCode, innerException)
        {
            // The list is created here and the given errors are added to it.
            ValidationErrors = new List<ValidationError>();
            ValidationErrors.AddRange(validationErrors);
        }

        /// <summary>
        /// The property is getter-only, but the list itself is mutable, so handlers can still add
        /// errors.
        /// </summary>
        public List<ValidationError> ValidationErrors { get; }
	}
}
