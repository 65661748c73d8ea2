using PrilaDex.OnlineLicencing.Interfaces.Entities;
using System;

namespace PrilaDex.OnlineLicencing.Interfaces.Exceptions
{
    /// <summary>
    /// Wyj¹tek sygnalizuj¹cy, i¿ podpis danych licencyjnych jest nieprawid³owy.
    /// </summary>
    public class InvalidLicenceSignException : InvalidLicenceException
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public InvalidLicenceSignException(string message, string errorCode = null, Exception innerException = null)
            : base(message, errorCode, innerException)
        {
        }
    }
}
