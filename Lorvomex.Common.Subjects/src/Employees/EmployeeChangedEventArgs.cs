/*
 * Wraps an employee data-change notification. It either copies an existing DataChangedEventArgs or
 * builds one from an identifier and a change type, and it re-exposes the inherited Id as
 * EmployeeId.
 */
using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Argumenty zdarzenia zmiany pracownika (FEmployees.EmployeeChanged).
    /// </summary>
    [Serializable]
    public class EmployeeChangedEventArgs : DataChangedEventArgs
    {
        public EmployeeChangedEventArgs(DataChangedEventArgs args)
            : base(args)
        {
        }

        public EmployeeChangedEventArgs(IIdentifier employeeId, DataChangeType dcht)
            : base(employeeId, dcht)
        {
        }

        public IIdentifier EmployeeId
        {
            get { return Id; }
        }
    }
}
