/*
 * Defines an internal not-found exception whose message template names a missing element's short
 * code and its kind's short code.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Subjects.Employees
{
    internal class FEmployeesCLasificationElementNotFoundException : ObjectNotFoundException
    {
        /// <summary>
        /// Pass the element's short code first, then its kind's, to match placeholders {0} and {1}
        /// in the template.
        /// </summary>
        internal FEmployeesCLasificationElementNotFoundException(params object[] p)
          : base("Nie odnaleziono elementu o skrócie \"{0}\" w rodzaju o skrócie \"{1}\"", p) { }
    }
}
