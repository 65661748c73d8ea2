using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Argumenty zdarzeń związanych z operacją modyfikacji informacji o pracowniku.
    /// </summary>
    [ObsoleteFrom("15.0.506.0")]
    public class ModifiedEmployeeEventArgs : EventArgs
    {
        /// <summary>
        /// Carries only the identifier, not which fields changed; handlers must reload the employee
        /// to see new values.
        /// </summary>
        private IIdentifier employeeId;

        /// <summary>
        /// Inicjuje nowe obiekty typu <see cref="ModifiedEmployeeEventArgs"/>.
        /// </summary>
        internal ModifiedEmployeeEventArgs(IIdentifier employeeId)
        {
            // Internal constructor keeps creation within this assembly.
            this.employeeId = employeeId;
        }

        /// <summary>
        /// Identyfikator identyfikator pracownika, którego informacje zostały zmodyfikowane.
        /// </summary>
        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }
}
