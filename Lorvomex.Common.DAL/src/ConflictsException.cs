using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Error of the conflicts machinery (FConflicts, the object write conflicts of
    /// Lorvomex.Common.Criteria). The message may carry {0}-style arguments.
    /// </summary>
    [System.Serializable]
    public class ConflictsException : EVRIVIKException
    {
        protected ConflictsException()
        {
        }

        public ConflictsException(string msg)
            : base(msg)
        { }

        public ConflictsException(string msg, params object[] p)
            : base(msg, p)
        { }

        public ConflictsException(SerializationInfo information,
            StreamingContext context)
            : base(information, context)
        { }
    }
}
