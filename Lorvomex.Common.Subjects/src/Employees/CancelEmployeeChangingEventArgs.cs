using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Argumenty przekazywane wraz z anulowanymi zdarzeniami EVRIVIK związanymi z wprowadzaniem zmianami w 
    /// "stałych" informacjach o pracownikach.
    /// </summary>
    [Serializable]
    public class CancelEmployeeChangingEventArgs : EVRIVIKCancelDataChangingEventArgs
    {
        /// <summary>
        /// Stored unchecked, so a null identifier is kept as given; the operation type lives in the
        /// base class, set before this field.
        /// </summary>
        private IIdentifier employeeId;

        /// <summary>
        /// Inicjuje nowe obiekty typu <see cref="CancelEmployeeChangingEventArgs"/>.
        /// </summary>
        /// <param name="employeeId">Identyfikator pracownika</param>
        /// <param name="changeType">Rodzaj operacji, która ma zostać wykonana</param>
        public CancelEmployeeChangingEventArgs(IIdentifier employeeId, DataChangeType changeType)
            : base(changeType)
        {
            // No copy is made, so handlers share the caller's identifier instance.
            this.employeeId = employeeId;
        }

        /// <summary>
        /// Identyfikator pracownika, którego informacja podlega zmianie.
        /// </summary>
        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }
}
