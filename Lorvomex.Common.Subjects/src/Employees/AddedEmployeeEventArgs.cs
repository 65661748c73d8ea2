using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Argumenty zdarzeń związanych z dodaniem informacji o pracowniku do bazy danych.
    /// </summary>
    [ObsoleteFrom("15.0.506.0")]
    public class AddedEmployeeEventArgs : EventArgs
    {
        /// <summary>
        /// Identifier of the newly added employee, fixed at construction and read-only afterwards.
        /// </summary>
        private IIdentifier employeeId;

        /// <summary>
        /// Inicjuje nowe obiekty typu <see cref="AddedEmployeeEventArgs"/>.
        /// </summary>
        internal AddedEmployeeEventArgs(IIdentifier employeeId)
        {
            // Internal constructor keeps creation within this assembly.
            this.employeeId = employeeId;
        }

        /// <summary>
        /// Identyfikator identyfikator pracownika, dla którego w bazie danych dodane zostały informacje o pracowniku.
        /// </summary>
        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }
}
