using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Fasada repozytoriów z dziedziny.
    /// </summary>
    public static partial class FEmployees
    {
        /// <summary>
        /// Signature a handler needs to forward employee data-change arguments to a remote service;
        /// it takes one argument and returns nothing.
        /// </summary>
        private delegate void NotifyRemoteServiceOnChangedEmployeeDelegate(DataChangedEventArgs args);

    }
}
