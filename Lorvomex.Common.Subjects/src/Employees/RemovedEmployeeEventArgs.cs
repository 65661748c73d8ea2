using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Argumenty zdarzeń związanych z operacjami usunięcia pracownika z bazy danych.
    /// </summary>
    [ObsoleteFrom("15.0.506.0")]
    public class RemovedEmployeeEventArgs : EventArgs
    {
        /// <summary>
        /// Raised after removal, so the identifier may no longer resolve to a stored employee.
        /// </summary>
        private IIdentifier employeeId;

        /// <summary>
        /// Inicjuje nowe obiekty typu <see cref="RemovedEmployeeEventArgs"/>.
        /// </summary>
        internal RemovedEmployeeEventArgs(IIdentifier employeeId)
        {
            // Internal constructor: only this assembly raises removal notices.
            this.employeeId = employeeId;
        }

        /// <summary>
        /// Identyfikator identyfikator pracownika, którego informacje zostały usunięte z bazy danych.
        /// </summary>
        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }
}
