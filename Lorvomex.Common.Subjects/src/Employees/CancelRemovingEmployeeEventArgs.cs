using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    /// <summary>
    /// Argumenty zdarzeń związanych z przeciwprowadzeniem operacji usunięcia istniejącego w bazie danych pracownika.
    /// </summary>
    [ObsoleteFrom("15.0.506.0")]
    public class CancelRemovingEmployeeEventArgs : EVRIVIKCancelEventArgs
    {
        /// <summary>
        /// Cancellable form of removal notice; only this assembly can create it, so handlers read
        /// but never supply the identifier.
        /// </summary>
        private IIdentifier employeeId;

        /// <summary>
        /// Inicjuje nowe obiekty typu <see cref="CancelRemovingEmployeeEventArgs"/>.
        /// </summary>
        internal CancelRemovingEmployeeEventArgs(IIdentifier employeeId)
        {
            // Null is accepted and stored as given.
            this.employeeId = employeeId;
        }

        /// <summary>
        /// Identyfikator pracownika, którego operacja usunięcia została anulowana.
        /// </summary>
        public IIdentifier EmployeeId
        {
            get { return employeeId; }
        }
    }
}
