using Lorvomex.Common.Defs;

namespace PrilaDex.UI
{
    /// <summary>
    /// A control shown by the application (see <see cref="ICustomShowControl"/>) that is asked before it is closed and
    /// may refuse (e.g. unsaved changes the user keeps).
    /// </summary>
    public interface ICancelableClosable
    {
        /// <summary>
        /// Asks the control to close; <paramref name="cancel"/> is true when it stays open.
        /// </summary>
        IResult PerformClose(out bool cancel);
    }
}
